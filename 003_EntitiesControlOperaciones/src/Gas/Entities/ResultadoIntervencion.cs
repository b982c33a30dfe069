/*
 * Maps operacionesGas.ResultadoIntervencion rows: an ID the caller supplies, since the database
 * generates none, and a required name up to 50 characters.
 */
namespace EntitiesControlOperaciones.Gas.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("operacionesGas.ResultadoIntervencion")]
    public partial class ResultadoIntervencion
    {
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ID { get; set; }

        [Required]
        [StringLength(50)]
        public string Nombre { get; set; }
    }
}
