/*
 * Uses the same eight-double layout as InformeOperacionesSinExitoTeam but is grouped by operation
 * type instead of by team and community. The ten properties form the composite key in Column Order
 * 1 to 10, from TipoOperacion first to Motivo07 last.
 */
namespace EntitiesControlOperaciones.Gas.SP
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class InformeOperacionesSinExitoTipoOperacion
    {
        [Key]
        [Column(Order = 1)]
        public string TipoOperacion { get; set; }

        /// <summary>
        /// An integer count that sits beside the double Motivo columns; all of them take part in
        /// the key.
        /// </summary>
        [Key]
        [Column(Order = 2)]
        public int NoExito { get; set; }

        [Key]
        [Column(Order = 3)]
        public double Motivo00 { get; set; }

        [Key]
        [Column(Order = 4)]
        public double Motivo01 { get; set; }

        [Key]
        [Column(Order = 5)]
        public double Motivo02 { get; set; }

        [Key]
        [Column(Order = 6)]
        public double Motivo03 { get; set; }

        [Key]
        [Column(Order = 7)]
        public double Motivo04 { get; set; }

        [Key]
        [Column(Order = 8)]
        public double Motivo05 { get; set; }

        [Key]
        [Column(Order = 9)]
        public double Motivo06 { get; set; }

        [Key]
        [Column(Order = 10)]
        public double Motivo07 { get; set; }
    }
}
