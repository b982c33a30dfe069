/*
 * Maps one row of operaciones.Contrata and exposes three inverse collections: daily reports,
 * weekly reports and TipoControlOperacion entries that point to it. The constructor fills each one
 * with an empty HashSet, so callers can add related objects without a null check.
 */
namespace EntitiesControlOperaciones.Common
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    using EntitiesControlOperaciones.Electricidad.Entities;

    [Table("operaciones.Contrata")]
    public partial class Contrata
    {
        public Contrata()
        {
            this.TipoControlOperacion = new HashSet<TipoControlOperacion>();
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

        /// <summary>
        /// Declared virtual like the other collections, which lets the mapper's proxies load them
        /// on first access when lazy loading is on.
        /// </summary>
        public virtual ICollection<TipoControlOperacion> TipoControlOperacion { get; set; }
    }
}
