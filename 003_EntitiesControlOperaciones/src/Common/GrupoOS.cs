/*
 * Maps one row of operaciones.GrupoOS, which groups CodigoOS entries (the other side of
 * CodigoOS.IdGrupoOS) and TipoControlOperacion entries.
 */
namespace EntitiesControlOperaciones.Common
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("operaciones.GrupoOS")]
    public partial class GrupoOS
    {
        public GrupoOS()
        {
            this.TipoControlOperacion = new HashSet<TipoControlOperacion>();
            this.CodigoOS = new HashSet<CodigoOS>();
        }

        public int ID { get; set; }

        /// <summary>
        /// Required rejects null and, by default, empty or whitespace-only names during validation;
        /// 150 characters is the maximum.
        /// </summary>
        [Required]
        [StringLength(150)]
        public string Nombre { get; set; }

        [StringLength(250)]
        public string Descripcion { get; set; }

        public virtual ICollection<CodigoOS> CodigoOS { get; set; }

        public virtual ICollection<TipoControlOperacion> TipoControlOperacion { get; set; }
    }
}
