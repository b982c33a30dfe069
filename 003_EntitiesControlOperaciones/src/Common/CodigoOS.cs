/*
 * Maps one row of operaciones.CodigoOS, a named code tied to a GrupoOS through the non-nullable
 * IdGrupoOS and the GrupoOS navigation property.
 */
namespace EntitiesControlOperaciones.Common
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("operaciones.CodigoOS")]
    public partial class CodigoOS
    {
        public int ID { get; set; }

        /// <summary>
        /// Nullable, unlike Codigo on Centro and Contrata, so a code row may have no number.
        /// </summary>
        public int? Codigo { get; set; }

        [Required]
        [StringLength(150)]
        public string Nombre { get; set; }

        [StringLength(250)]
        public string Descripcion { get; set; }

        public int IdGrupoOS { get; set; }

        public virtual GrupoOS GrupoOS { get; set; }
    }
}
