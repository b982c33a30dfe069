/*
 * Maps one row of the operacionesE.InformeSemanalElectricidad table to an object, taking the table
 * name, column types and string limits from DataAnnotations attributes. Most scalar columns are
 * nullable. ID, FechaInforme, NumeroSemana and Año are not, so they are never null and hold their
 * defaults (0 or DateTime.MinValue) if left unset. Four virtual reference properties at the end
 * expose related Centro, Contrata, EstadoOS and TipoOS objects next to the raw Id columns.
 * DetallesInformeSemanalElectricidad repeats the same columns in the same order with the same
 * types.
 */
namespace EntitiesControlOperaciones.Electricidad.Entities
{
    using System;
    using EntitiesControlOperaciones.Common;

    /// <summary>
    /// The schema-qualified name places the table in the operacionesE schema, and renaming the
    /// class does not change the table it reads and writes.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("operacionesE.InformeSemanalElectricidad")]
    public class InformeSemanalElectricidad
    {
        /// <summary>
        /// ID is a 64-bit value with no Key attribute. The Entity Framework naming convention takes
        /// a property named ID as the primary key.
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// The four Id columns are nullable, so a row can lack any of these references, and reading
        /// .Value on a null one throws InvalidOperationException.
        /// </summary>
        public Nullable<int> IdTipoOS { get; set; }
        public Nullable<int> IdEstadoOS { get; set; }
        public Nullable<int> IdContrata { get; set; }
        public Nullable<int> IdCentro { get; set; }

        /// <summary>
        /// Column type date keeps only the calendar day in the database, so a value taken at 14:30
        /// is read back as midnight of that day. The same holds for every date-typed field below.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "date")]
        public Nullable<System.DateTime> FechaGeneracion { get; set; }

        /// <summary>
        /// FechaInforme is the only non-nullable date in the class, so it defaults to
        /// DateTime.MinValue when left unset.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "date")]
        public System.DateTime FechaInforme { get; set; }
        public int NumeroSemana { get; set; }
        public int Año { get; set; }
        public Nullable<int> NIS { get; set; }
        public Nullable<int> EstadoCTTO { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "date")]
        public Nullable<System.DateTime> FechaAltaCTTO { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "date")]
        public Nullable<System.DateTime> FechaAltaSUM { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "date")]
        public Nullable<System.DateTime> FechaBajaCTTO { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "date")]
        public Nullable<System.DateTime> FechaBajaCTTOAnt { get; set; }

        /// <summary>
        /// StringLength(10) caps Solicitud at 10 characters. A longer value fails DataAnnotations
        /// validation rather than being truncated, so longer input has to be shortened before
        /// saving.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string Solicitud { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string Proceso { get; set; }
        /// <summary>
        /// NIF is held as a number, not text, so a value with leading zeros or letters cannot be
        /// stored here as written.
        /// </summary>
        public Nullable<int> NIF { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string Tarifa { get; set; }

        /// <summary>
        /// The 255-character caps here and on DescripcionResolucion and Direccion are the widest
        /// text limits in this entity.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string ComentarioGeneracion { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string DescripcionResolucion { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "date")]
        public Nullable<System.DateTime> FechaUCE { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string Direccion { get; set; }
        public Nullable<int> TipoSUM { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string EntSingular { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string EntColectiva { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string Municipio { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string Provincia { get; set; }
        public Nullable<int> AreaEje { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string ICPInstalado { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "date")]
        public Nullable<System.DateTime> FechaInstalacionICP { get; set; }
        public Nullable<int> Fases { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string IntensidadICP { get; set; }
        public Nullable<int> CodigoResuelveOS { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(20)]
        public string UsuarioGeneraOS { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(20)]
        public string UsuarioModPrecio { get; set; }
        public Nullable<int> PropiedadAPA { get; set; }
        public Nullable<int> UltimaLectura { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "date")]
        public Nullable<System.DateTime> FechaUltimaLectura { get; set; }
        public Nullable<int> CNAE { get; set; }
        public Nullable<int> MIE { get; set; }
        public Nullable<int> TipoPunto { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "date")]
        public Nullable<System.DateTime> FechaPrimerEnvioContrata { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(20)]
        public string Matricula { get; set; }
        /// <summary>
        /// Alimentacion is the only nullable long among otherwise int numeric columns.
        /// </summary>
        public Nullable<long> Alimentacion { get; set; }
        public Nullable<int> CoordenadaX { get; set; }
        public Nullable<int> CoordenadaY { get; set; }
        public Nullable<int> PerLec { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(20)]
        public string CodigoInst { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(20)]
        public string CodigoRetornoSAT { get; set; }

        /// <summary>
        /// These navigation properties are virtual, so Entity Framework can override them in a
        /// proxy and load the related row on first access when lazy loading is enabled.
        /// </summary>
        public virtual Centro Centro { get; set; }
        public virtual Contrata Contrata { get; set; }
        public virtual EstadoOS EstadoOS { get; set; }
        public virtual TipoOS TipoOS { get; set; }
    }
}
