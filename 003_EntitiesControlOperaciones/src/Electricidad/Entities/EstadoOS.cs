/*
 * Maps one row of operacionesE.EstadoOS and lists the daily and weekly electricity reports that
 * point to it, each collection starting as an empty set.
 */
namespace EntitiesControlOperaciones.Electricidad.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("operacionesE.EstadoOS")]
    public partial class EstadoOS
    {
        public EstadoOS()
        {
            this.InformeDiarioElectricidad = new HashSet<InformeDiarioElectricidad>();
            this.InformeSemanalElectricidad = new HashSet<InformeSemanalElectricidad>();
        }

        public int ID { get; set; }

        /// <summary>
        /// Required and at most 10 characters, far shorter than the names in the shared catalogs.
        /// </summary>
        [Required]
        [StringLength(10)]
        public string Nombre { get; set; }

        [StringLength(150)]
        public string Descripcion { get; set; }

        public virtual ICollection<InformeDiarioElectricidad> InformeDiarioElectricidad { get; set; }

        public virtual ICollection<InformeSemanalElectricidad> InformeSemanalElectricidad { get; set; }
    }
}
