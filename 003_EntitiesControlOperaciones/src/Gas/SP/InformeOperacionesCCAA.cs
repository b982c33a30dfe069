/*
 * Shapes a row of completed and pending operations per team and community and carries no table
 * attribute. Every property is a key column, so two rows with equal values in all five columns
 * share one identity.
 */
namespace EntitiesControlOperaciones.Gas.SP
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class InformeOperacionesCCAA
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
        public int OperacionesPendientes { get; set; }

        [Key]
        [Column(Order = 5)]
        public int? PorcentajeOperacionesTerminadas { get; set; }
    }
}
