/*
 * Shapes a row per team and community with counts of completed, successful, unsuccessful and other
 * operations. All six properties form the composite key in Column Order 1 to 6.
 */
namespace EntitiesControlOperaciones.Gas.SP
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class InformeOperacionesTeam
    {
        [Key]
        [Column(Order = 1)]
        public string Team { get; set; }

        [Key]
        [Column(Order = 2)]
        public string Comunidad { get; set; }

        [Key]
        [Column(Order = 3)]
        public int OperacionesTerminadas { get; set; }

        [Key]
        [Column(Order = 4)]
        public int Exito { get; set; }

        [Key]
        [Column(Order = 5)]
        public int NoExito { get; set; }

        [Key]
        [Column(Order = 6)]
        public int Otros { get; set; }
    }
}
