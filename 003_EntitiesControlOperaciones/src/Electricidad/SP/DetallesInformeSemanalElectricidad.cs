/*
 * Carries weekly electricity detail rows as a flat result shape. The first block repeats every
 * column of the InformeSemanalElectricidad entity, in the same order and with the same types and
 * nullability, but without table, key, date or length attributes. The closing block replaces the
 * entity's four navigation objects with plain values for TipoOS, GrupoOS, EstadoOS, Contrata and
 * Centro. A column added to or retyped in the entity has to be mirrored here for the two classes
 * to stay in step.
 */
namespace EntitiesControlOperaciones.Electricidad.SP
{
    using System;

    public class DetallesInformeSemanalElectricidad
    {
        /// <summary>
        /// ID is long here, matching the entity, while DetallesInformeDiarioElectricidad uses int.
        /// </summary>
        public long ID { get; set; }
        public Nullable<int> IdTipoOS { get; set; }
        public Nullable<int> IdEstadoOS { get; set; }
        public Nullable<int> IdContrata { get; set; }
        public Nullable<int> IdCentro { get; set; }
        /// <summary>
        /// No date column type is declared on this class, so nothing here strips a time part, and
        /// these DateTime values keep whatever the source supplies.
        /// </summary>
        public Nullable<System.DateTime> FechaGeneracion { get; set; }
        public System.DateTime FechaInforme { get; set; }
        public int NumeroSemana { get; set; }
        public int Año { get; set; }
        public Nullable<int> NIS { get; set; }
        public Nullable<int> EstadoCTTO { get; set; }
        public Nullable<System.DateTime> FechaAltaCTTO { get; set; }
        public Nullable<System.DateTime> FechaAltaSUM { get; set; }
        public Nullable<System.DateTime> FechaBajaCTTO { get; set; }
        public Nullable<System.DateTime> FechaBajaCTTOAnt { get; set; }
        /// <summary>
        /// No StringLength limits apply here, so these strings are not checked against the entity's
        /// caps of 10, 20, 50, 100 or 255 characters.
        /// </summary>
        public string Solicitud { get; set; }
        public string Proceso { get; set; }
        public Nullable<int> NIF { get; set; }
        public string Tarifa { get; set; }
        public string ComentarioGeneracion { get; set; }
        public string DescripcionResolucion { get; set; }
        public Nullable<System.DateTime> FechaUCE { get; set; }
        public string Direccion { get; set; }
        public Nullable<int> TipoSUM { get; set; }
        public string EntSingular { get; set; }
        public string EntColectiva { get; set; }
        public string Municipio { get; set; }
        public string Provincia { get; set; }
        public Nullable<int> AreaEje { get; set; }
        public string ICPInstalado { get; set; }
        public Nullable<System.DateTime> FechaInstalacionICP { get; set; }
        public Nullable<int> Fases { get; set; }
        public string IntensidadICP { get; set; }
        public Nullable<int> CodigoResuelveOS { get; set; }
        public string UsuarioGeneraOS { get; set; }
        public string UsuarioModPrecio { get; set; }
        public Nullable<int> PropiedadAPA { get; set; }
        public Nullable<int> UltimaLectura { get; set; }
        public Nullable<System.DateTime> FechaUltimaLectura { get; set; }
        public Nullable<int> CNAE { get; set; }
        public Nullable<int> MIE { get; set; }
        public Nullable<int> TipoPunto { get; set; }
        public Nullable<System.DateTime> FechaPrimerEnvioContrata { get; set; }
        public string Matricula { get; set; }
        public Nullable<long> Alimentacion { get; set; }
        public Nullable<int> CoordenadaX { get; set; }
        public Nullable<int> CoordenadaY { get; set; }
        public Nullable<int> PerLec { get; set; }
        public string CodigoInst { get; set; }
        public string CodigoRetornoSAT { get; set; }

        /// <summary>
        /// These names match the entity's navigation properties but hold scalars: TipoOS is an int
        /// and the other four are strings. Code that moves values between the two classes cannot
        /// copy these across by name.
        /// </summary>
        public int TipoOS { get; set; }
        public string GrupoOS { get; set; }
        public string EstadoOS { get; set; }
        public string Contrata { get; set; }
        public string Centro { get; set; }
    }
}
