/*
 * Holds one row of a processed-operations summary. Nine leading columns identify the tipo, day
 * limit, centro and contrata, and the trailing integers hold counts and day totals for that
 * combination.
 */
namespace EntitiesControlOperaciones.Electricidad.SP
{
    using System;

    public class InformeProcesado
    {
        /// <summary>
        /// Key on all nine leading properties, with Column Order 1 to 9, forms a single composite
        /// key in that sequence. Entity Framework needs the Order values to know the key order, and
        /// it treats two rows that agree on all nine as the same entity.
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

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 4)]
        public int IdCentro { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 5)]
        public int CodigoCentro { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 6)]
        public string DescripcionCentro { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 7)]
        public int IdContrata { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 8)]
        public int CodigoContrata { get; set; }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 9)]
        public string Contrata { get; set; }
        /// <summary>
        /// Rango0 to Rango7 are eight integer buckets. PromedioDias is an int, so any average it
        /// holds is a whole number.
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
