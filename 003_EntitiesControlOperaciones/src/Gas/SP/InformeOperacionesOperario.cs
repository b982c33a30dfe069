/*
 * Shapes a per-operator row of success and failure counts; all four properties form the composite
 * key.
 */
namespace EntitiesControlOperaciones.Gas.SP
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class InformeOperacionesOperario
    {
        [Key]
        [Column(Order = 1)]
        public string Operario { get; set; }

        [Key]
        [Column(Order = 2)]
        public int Exito { get; set; }

        [Key]
        [Column(Order = 3)]
        public int NoExito { get; set; }

        /// <summary>
        /// Nullable, so readers must handle a missing percentage.
        /// </summary>
        [Key]
        [Column(Order = 4)]
        public int? PorcentajeExito { get; set; }
    }
}
