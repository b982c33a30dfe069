/*
 * Shapes a per-operator row of average start and end times plus a text Promedio. Only Operario is
 * a key, so each operator name identifies one row.
 */
namespace EntitiesControlOperaciones.Gas.SP
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class InformeOperacionesTiemposOperario
    {
        [Key]
        [Column(Order = 1)]
        public string Operario { get; set; }

        public TimeSpan PromedioHoraInicio { get; set; }

        public TimeSpan PromedioHoraFin { get; set; }

        public string Promedio { get; set; }
    }
}
