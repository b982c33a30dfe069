/*
 * Shapes a row of unsuccessful operations per team and community, followed by eight double
 * columns, Motivo00 to Motivo07. All eleven properties form the composite key, ordered 1 to 11 by
 * their Column attributes. A row's identity therefore depends on every value, the doubles
 * included.
 */
namespace EntitiesControlOperaciones.Gas.SP
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class InformeOperacionesSinExitoTeam
    {
        [Key]
        [Column(Order = 1)]
        public string Team { get; set; }

        [Key]
        [Column(Order = 2)]
        public string Comunidad { get; set; }

        [Key]
        [Column(Order = 3)]
        public int NoExito { get; set; }

        /// <summary>
        /// Doubles, unlike the integer NoExito count; they are key parts, so equality on their
        /// exact values decides identity.
        /// </summary>
        [Key]
        [Column(Order = 4)]
        public double Motivo00 { get; set; }

        [Key]
        [Column(Order = 5)]
        public double Motivo01 { get; set; }

        [Key]
        [Column(Order = 6)]
        public double Motivo02 { get; set; }

        [Key]
        [Column(Order = 7)]
        public double Motivo03 { get; set; }

        [Key]
        [Column(Order = 8)]
        public double Motivo04 { get; set; }

        [Key]
        [Column(Order = 9)]
        public double Motivo05 { get; set; }

        [Key]
        [Column(Order = 10)]
        public double Motivo06 { get; set; }

        [Key]
        [Column(Order = 11)]
        public double Motivo07 { get; set; }
    }
}
