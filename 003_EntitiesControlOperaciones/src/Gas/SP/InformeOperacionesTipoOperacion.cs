/*
 * Shapes a per-operation-type row of success and failure counts with a nullable percentage; the
 * four properties together form the composite key.
 */
namespace EntitiesControlOperaciones.Gas.SP
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class InformeOperacionesTipoOperacion
    {
        [Key]
        [Column(Order = 1)]
        public string TipoOperacion { get; set; }

        [Key]
        [Column(Order = 2)]
        public int Exito { get; set; }

        [Key]
        [Column(Order = 3)]
        public int NoExito { get; set; }

        [Key]
        [Column(Order = 4)]
        public int? PorcentajeExito { get; set; }
    }
}
