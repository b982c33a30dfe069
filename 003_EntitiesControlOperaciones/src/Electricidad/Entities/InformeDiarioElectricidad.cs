/*
 * Maps one row of operacionesE.InformeDiarioElectricidad, a dated daily report tied to a TipoOS,
 * an EstadoOS, a Contrata and a Centro. Each link is held twice: once as an integer ID and once as
 * a virtual navigation property. The inverse of each navigation property is the
 * InformeDiarioElectricidad collection on the linked class. The other columns are mostly nullable
 * text and dates, each capped by a length or type attribute.
 */
namespace EntitiesControlOperaciones.Electricidad.Entities
{
    using EntitiesControlOperaciones.Common;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("operacionesE.InformeDiarioElectricidad")]
    public partial class InformeDiarioElectricidad
    {
        public int ID { get; set; }

        /// <summary>
        /// The four Id fields are non-nullable ints, so one that is never set holds 0 rather than
        /// null.
        /// </summary>
        public int IdTipoOS { get; set; }

        public int IdEstadoOS { get; set; }

        public int IdContrata { get; set; }

        public int IdCentro { get; set; }

        /// <summary>
        /// The date column type drops the time of day on save, so 14:30 on a given day comes back
        /// as midnight of that day.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime? FechaGeneracion { get; set; }

        /// <summary>
        /// Non-nullable, so if it is never set it stays DateTime.MinValue instead of null.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime FechaInforme { get; set; }

        public int OS { get; set; }

        public int? NIS { get; set; }

        [StringLength(50)]
        public string CUPS { get; set; }

        [StringLength(255)]
        public string ComResolucion { get; set; }

        [StringLength(255)]
        public string ComGeneracion { get; set; }

        [StringLength(100)]
        public string EntidadSingular { get; set; }

        [StringLength(100)]
        public string Municipio { get; set; }

        [StringLength(250)]
        public string Direccion { get; set; }

        [Column(TypeName = "date")]
        public DateTime? FechaEnvio { get; set; }

        [Column(TypeName = "date")]
        public DateTime? fuce { get; set; }

        /// <summary>
        /// Acc1 to Acc15 are fifteen parallel nullable text columns of up to 150 characters each.
        /// </summary>
        [StringLength(150)]
        public string Acc1 { get; set; }

        [StringLength(150)]
        public string Acc2 { get; set; }

        [StringLength(150)]
        public string Acc3 { get; set; }

        [StringLength(150)]
        public string Acc4 { get; set; }

        [StringLength(150)]
        public string Acc5 { get; set; }

        [StringLength(150)]
        public string Acc6 { get; set; }

        [StringLength(150)]
        public string Acc7 { get; set; }

        [StringLength(150)]
        public string Acc8 { get; set; }

        [StringLength(150)]
        public string Acc9 { get; set; }

        [StringLength(150)]
        public string Acc10 { get; set; }

        [StringLength(150)]
        public string Acc11 { get; set; }

        [StringLength(150)]
        public string Acc12 { get; set; }

        [StringLength(150)]
        public string Acc13 { get; set; }

        [StringLength(150)]
        public string Acc14 { get; set; }

        [StringLength(150)]
        public string Acc15 { get; set; }

        public virtual Centro Centro { get; set; }

        public virtual Contrata Contrata { get; set; }

        public virtual EstadoOS EstadoOS { get; set; }

        public virtual TipoOS TipoOS { get; set; }
    }
}
