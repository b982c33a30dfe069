/*
 * Shapes a row that counts an operator's operations per operation type and intervention result.
 * All five properties are key columns, and their Column Order values rank them in the composite
 * key, from Operario first to NumeroOperaciones last.
 */
namespace EntitiesControlOperaciones.Gas.SP
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class InformeOperacionesOperarioTipoOperacion
    {
        [Key]
        [Column(Order = 1)]
        public string Operario { get; set; }

        [Key]
        [Column(Order = 3)]
        public int CodigoTipoOperacion { get; set; }

        [Key]
        [Column(Order = 4)]
        public string TipoOperacion { get; set; }

        [Key]
        [Column(Order = 5)]
        public string ResultadoIntervencion { get; set; }

        [Key]
        [Column(Order = 6)]
        public int NumeroOperaciones { get; set; }
    }
}
