/*
 * Shapes a row of average start and end times per team and community. Team and Comunidad form the
 * key, while the TimeSpan averages and the text Promedio are plain columns.
 */
namespace EntitiesControlOperaciones.Gas.SP
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class InformePromedioHorasTrabajo
    {
        [Key]
        [Column(Order = 1)]
        public string Team { get; set; }

        [Key]
        [Column(Order = 2)]
        public string Comunidad { get; set; }

        public TimeSpan PromedioHoraInicio { get; set; }

        public TimeSpan PromedioHoraFin { get; set; }

        public string Promedio { get; set; }
    }
}
