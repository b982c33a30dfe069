/*
 * Holds one row of daily electricity detail data with flat values in place of navigation objects.
 * GrupoOS, EstadoOS, Contrata and Centro arrive as strings and TipoOS as an int. No mapping
 * attributes are declared, so property names and types must line up with the columns of whatever
 * query fills it.
 */
namespace EntitiesControlOperaciones.Electricidad.SP
{
    using System;

    public class DetallesInformeDiarioElectricidad
    {
        /// <summary>
        /// ID and the four Id columns are non-nullable int here, unlike the weekly classes, so a
        /// null in any of them cannot be placed into this type.
        /// </summary>
        public int ID { get; set; }
        public int IdTipoOS { get; set; }
        public int IdEstadoOS { get; set; }
        public int IdContrata { get; set; }
        public int IdCentro { get; set; }
        public Nullable<System.DateTime> FechaGeneracion { get; set; }
        public System.DateTime FechaInforme { get; set; }
        public int OS { get; set; }
        public Nullable<int> NIS { get; set; }
        public string CUPS { get; set; }
        public string ComResolucion { get; set; }
        public string ComGeneracion { get; set; }
        public string EntidadSingular { get; set; }
        public string Municipio { get; set; }
        public string Direccion { get; set; }
        public Nullable<System.DateTime> FechaEnvio { get; set; }
        public Nullable<System.DateTime> fuce { get; set; }
        /// <summary>
        /// Acc1 to Acc15 are fifteen separate string properties rather than a collection, so a row
        /// can carry at most fifteen such values.
        /// </summary>
        public string Acc1 { get; set; }
        public string Acc2 { get; set; }
        public string Acc3 { get; set; }
        public string Acc4 { get; set; }
        public string Acc5 { get; set; }
        public string Acc6 { get; set; }
        public string Acc7 { get; set; }
        public string Acc8 { get; set; }
        public string Acc9 { get; set; }
        public string Acc10 { get; set; }
        public string Acc11 { get; set; }
        public string Acc12 { get; set; }
        public string Acc13 { get; set; }
        public string Acc14 { get; set; }
        public string Acc15 { get; set; }
        public int TipoOS { get; set; }
        public string GrupoOS { get; set; }
        public string EstadoOS { get; set; }
        public string Contrata { get; set; }
        public string Centro { get; set; }
    }
}
