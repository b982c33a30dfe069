/*
 * Describes one row of the operaciones.Centro table and links it to the daily and weekly
 * electricity reports that point to it. The constructor creates both collections as empty sets, so
 * a new object can take reports before it is saved.
 */
namespace EntitiesControlOperaciones.Common
{
    using EntitiesControlOperaciones.Electricidad.Entities;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("operaciones.Centro")]
    public partial class Centro
    {
        public Centro()
        {
            // Empty sets rather than null, so Add works on a freshly built Centro without a null
            // check.
            this.InformeDiarioElectricidad = new HashSet<InformeDiarioElectricidad>();
            this.InformeSemanalElectricidad = new HashSet<InformeSemanalElectricidad>();
        }

        public int ID { get; set; }

        public int Codigo { get; set; }

        [StringLength(50)]
        public string Nombre { get; set; }

        [StringLength(250)]
        public string Descripcion { get; set; }

        public virtual ICollection<InformeDiarioElectricidad> InformeDiarioElectricidad { get; set; }

        public virtual ICollection<InformeSemanalElectricidad> InformeSemanalElectricidad { get; set; }
    }
}
