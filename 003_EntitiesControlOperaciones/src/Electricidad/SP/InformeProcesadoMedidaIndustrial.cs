/*
 * Uses the same layout as InformeProcesado with the estado added to the identifying block. Each
 * row therefore covers one tipo, limit, estado, centro and contrata combination, followed by the
 * same eight buckets and totals.
 */
namespace EntitiesControlOperaciones.Electricidad.SP
{
    using System;

    public class InformeProcesadoMedidaIndustrial
    {
        /// <summary>
        /// Eleven properties carry Key with Column Order 1 to 11, forming one composite key. The
        /// order values must stay unique, and rows that share all eleven values are treated as the
        /// same entity.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 1)]
        public int IdTipoOS { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 2)]
        public int TipoOS { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 3)]
        public Nullable<decimal> LimiteDias { get; set; }

        /// <summary>
        /// IdEstadoOS and EstadoOS take orders 4 and 5, which moves the centro and contrata columns
        /// to orders 6 to 11, two places later than in InformeProcesado. Inserting another key
        /// column means renumbering every column after it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 4)]
        public int IdEstadoOS { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 5)]
        public string EstadoOS { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 6)]
        public int IdCentro { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 7)]
        public int CodigoCentro { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 8)]
        public string DescripcionCentro { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 9)]
        public int IdContrata { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 10)]
        public int CodigoContrata { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 11)]
        public string Contrata { get; set; }
        /// <summary>
        /// As in InformeProcesado, the buckets and totals are ints and PromedioDias holds only
        /// whole numbers.
        /// </summary>
        public int Rango0 { get; set; }
        public int Rango1 { get; set; }
        public int Rango2 { get; set; }
        public int Rango3 { get; set; }
        public int Rango4 { get; set; }
        public int Rango5 { get; set; }
        public int Rango6 { get; set; }
        public int Rango7 { get; set; }
        public int TotalDias { get; set; }
        public int PromedioDias { get; set; }
        public int OperacionesSuperioresLimite { get; set; }
        public int Total { get; set; }
    }
}
