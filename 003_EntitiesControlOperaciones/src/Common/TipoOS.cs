/*
 * Maps one row of operaciones.TipoOS, a type that belongs to a group and may belong to a code,
 * referred to by daily reports, weekly reports and TipoControlOperacion entries.
 */
namespace EntitiesControlOperaciones.Common
{
    using EntitiesControlOperaciones.Electricidad.Entities;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("operaciones.TipoOS")]
    public partial class TipoOS
    {
        public TipoOS()
        {
            this.TipoControlOperacion = new HashSet<TipoControlOperacion>();
            this.InformeDiarioElectricidad = new HashSet<InformeDiarioElectricidad>();
            this.InformeSemanalElectricidad = new HashSet<InformeSemanalElectricidad>();
        }

        public int ID { get; set; }

        public int Codigo { get; set; }

        /// <summary>
        /// Computed by the database, so a value set in code is not written on insert or update; the
        /// column is read back after saving.
        /// </summary>
        [StringLength(181)]
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public string Descripcion { get; set; }

        [StringLength(150)]
        public string Nombre { get; set; }

        /// <summary>
        /// Group and code are plain IDs with no navigation property here; IdCodigoOS may be null.
        /// </summary>
        public int IdGrupoOS { get; set; }

        public int? IdCodigoOS { get; set; }

        public decimal? LimiteDias { get; set; }

        public virtual ICollection<InformeDiarioElectricidad> InformeDiarioElectricidad { get; set; }

        public virtual ICollection<InformeSemanalElectricidad> InformeSemanalElectricidad { get; set; }

        public virtual ICollection<TipoControlOperacion> TipoControlOperacion { get; set; }
    }
}
