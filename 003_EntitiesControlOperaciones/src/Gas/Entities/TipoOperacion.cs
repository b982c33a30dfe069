/*
 * Maps one row of operacionesGas.TipoOperacion, holding a numeric code, a short name and an
 * integer Limite.
 */
namespace EntitiesControlOperaciones.Gas.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("operacionesGas.TipoOperacion")]
    public partial class TipoOperacion
    {
        /// <summary>
        /// The caller assigns this key, as in MotivoFracaso; the database does not generate it.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ID { get; set; }

        public int Codigo { get; set; }

        [Required]
        [StringLength(20)]
        public string Nombre { get; set; }

        [StringLength(20)]
        public string Descripcion { get; set; }

        public int Limite { get; set; }
    }
}
