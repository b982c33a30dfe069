/*
 * Maps one row of operacionesGas.MotivoFracaso, in which the code, the description and the name
 * are all required.
 */
namespace EntitiesControlOperaciones.Gas.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("operacionesGas.MotivoFracaso")]
    public partial class MotivoFracaso
    {
        /// <summary>
        /// The database does not generate this value, so the caller must assign ID before
        /// inserting; a repeated value collides with an existing key.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ID { get; set; }

        [Required]
        [StringLength(2)]
        public string Codigo { get; set; }

        [Required]
        [StringLength(50)]
        public string Descripcion { get; set; }

        [Required]
        [StringLength(50)]
        public string Nombre { get; set; }
    }
}
