-- Schema of the control tool's database, for PostgreSQL (the stand-in for SQL Server). Names keep
-- their case, so they are quoted; the stored procedures are functions in schema dbo, which the
-- connection's search path reaches.
CREATE SCHEMA dbo;
CREATE SCHEMA operaciones;
CREATE SCHEMA "operacionesE";
CREATE SCHEMA "operacionesGas";

-- Common tables (CommonContext).
CREATE TABLE dbo."Evento" (
    "ID" serial PRIMARY KEY,
    "Descripcion" varchar(255) NOT NULL,
    "Fecha" timestamp NOT NULL
);

CREATE TABLE dbo."TipoNotificacion" (
    "ID" integer PRIMARY KEY,
    "Tipo" varchar(50) NOT NULL,
    "Color" char(50) NOT NULL
);

-- No cascade: deleting a type that still has notifications fails.
CREATE TABLE dbo."Notificacion" (
    "ID" serial PRIMARY KEY,
    "Descripcion" varchar(255) NOT NULL,
    "IdTipoNotificacion" integer NOT NULL REFERENCES dbo."TipoNotificacion"
);

CREATE TABLE dbo."Mapa" (
    "ID" serial PRIMARY KEY,
    "DIVISION" double precision,
    "POLIZA" double precision,
    "PUNTO SUMINISTRO" varchar(255),
    "TARIFA" double precision,
    "ACT COMER" double precision,
    "SIT SUM" double precision,
    "F SIT SUM" timestamp,
    "F CONTRATACION" timestamp,
    "F PUESTA SERVICIO" timestamp,
    "TITULAR" varchar(255),
    "IND-FACT-ESPERA" double precision,
    "CONS ACUM ACT" double precision,
    "CONS ACUM ANT" double precision,
    "UBIC CONT" double precision,
    "MARCA CONTADOR" varchar(255),
    "TIPO CONTADOR" varchar(255),
    "NUM SERIE CONTADOR" double precision,
    "DIG CONTADOR" double precision,
    "CAPACIDAD CONTADOR" double precision,
    "PROPIEDAD CONTADOR" double precision,
    "F LEVANTAMIENTO CONTADOR" timestamp,
    "F INSTALACION CONTADOR" timestamp,
    "LENGUA" double precision,
    "TEL 1" double precision,
    "COD POSTAL" double precision,
    "CODIGO PROVINCIA" double precision,
    "COD PROV+MUNICIPIO" double precision,
    "PROVINCIA" varchar(255),
    "MUNICIPIO" varchar(255),
    "CALLE" varchar(255),
    "NUMERO" double precision,
    "PORTAL" varchar(255),
    "ESCALERA" varchar(255),
    "PISO" varchar(255),
    "PUERTA" varchar(255),
    "TITULAR CORR" varchar(255),
    "DIRECCION CORR" varchar(255),
    "COD POST CORR" double precision,
    "MUNICIPIO CORR" varchar(255),
    "PROVINCIA CORRESPONDENCIA" varchar(255),
    "ENTIDAD SINGULAR" double precision,
    "DISTRITO MUNICIPAL" double precision,
    "SINGULARIDAD" double precision,
    "T5" double precision,
    "EST=0" double precision,
    "T6" double precision,
    "LOTE" double precision,
    "PARIDAD" double precision,
    "COEF-CORREC-GN-CLI" varchar(255),
    "FACTOR-CONVER-GLP-CLI" double precision,
    "F-PRI-CLI-FINCA" timestamp,
    "SIT-SUMINIS-FINCA" double precision,
    "F-SIT-SUMINIS-FINCA" timestamp,
    "PROPIEDAD IRC" double precision,
    "DNI-CIF" varchar(255),
    "INSTALADOR" varchar(255),
    "AÑO FABRICACION CONTADOR" double precision,
    "TEL 2" double precision,
    "ICM" double precision,
    "COMERCIALIZADORA" varchar(255),
    "LECT ESP" double precision,
    "IND BLOQ FACT" double precision,
    "F FOTO-CONTADOR" timestamp,
    "CUPS" varchar(255),
    "ESTADO SERVICIO TELEMEDIDA" varchar(255),
    "FECHA INICIO TELEMEDIDA" timestamp,
    "FECHA ESTADO SERVICIO TELEMEDIDA" timestamp,
    "LECTURA RECIBIDA" double precision,
    "TIPO LECTURA RECIBIDA" varchar(255),
    "FECHA LECTURA RECIBIDA" timestamp,
    "FECHA ULTIMA LECTURA GENERADA" timestamp,
    "ULTIMA ANOMALIA DE LECTURA GENERADA" varchar(255),
    "ULTIMA ANOMALIA DE INSTALACION GENERADA" varchar(255),
    "LECTURA FACILITADA" double precision,
    "TIPO LECTURA FACILITADA" varchar(255),
    "CANAL DE LECTURA FACILITADA" varchar(255),
    "FECHA LECTURA FACILITADA" timestamp,
    "FECHA GRABACION LECTURA FACILITADA" timestamp,
    "INDICADOR ACTUALIZACION FACILITADA" varchar(255),
    "LECTURA FACTURADA" double precision,
    "TIPO LECTURA FACTURADA" varchar(255),
    "FECHA LECTURA FACTURADA" timestamp,
    "TIPO FACTURA" varchar(255),
    "INDICADOR DESVIO A PREVIA" varchar(255),
    "INDICADOR MARCA ADELANTADA" varchar(255),
    "SALDO MARCA ADELANTADA" double precision,
    "FECHA CREACIÓN MARCA ADELANTADA" timestamp,
    "ÚLTIMA LECTURA EXTORNADA/ANULADA" double precision,
    "FECHA ÚLTIMA LECTURA EXTORNADA / ANULADA" timestamp,
    "TIPO ÚLTIMA LECTURA EXTORNADA / ANULADA" varchar(255),
    "INDICADOR EXTORNO / ANULACIÓN" varchar(255),
    "VOLUMEN M3 EXTORNADOS" varchar(255),
    "SITUACION LOTE" varchar(255),
    "FECHA CIERRE DE LOTE" timestamp,
    "LECTURA RECUPERADA POR LECTOR" varchar(255),
    "FECHA LECTURA RECUPERADA POR LECTOR" timestamp,
    "INDICADOR ACTUALIZACION FACILITADA POR LECTOR" varchar(255),
    "CODIGO EMPRESA LECTURA" varchar(255),
    "NOMBRE EMPRESA LECTURA" varchar(255),
    "CODIGO CENTRO LECTURA" double precision,
    "NOMBRE CENTRO LECTURA" varchar(255),
    "CODIGO INE VIA" double precision,
    "PRESION CONTAJE PS" double precision,
    "PRESION CONTAJE FINCA" double precision,
    "CODIGO ACOMETIDA" double precision,
    "Columna1" varchar(255),
    "Columna2" varchar(255),
    "Latitud" double precision,
    "Longitud" double precision
);

-- Shared lookups (OperacionesContext).
CREATE TABLE operaciones."Centro" (
    "ID" serial PRIMARY KEY,
    "Codigo" integer NOT NULL,
    "Nombre" varchar(50),
    "Descripcion" varchar(250)
);

CREATE TABLE operaciones."Contrata" (
    "ID" serial PRIMARY KEY,
    "Codigo" integer NOT NULL,
    "Nombre" varchar(50),
    "Descripcion" varchar(250)
);

CREATE TABLE operaciones."GrupoOS" (
    "ID" serial PRIMARY KEY,
    "Nombre" varchar(150) NOT NULL,
    "Descripcion" varchar(250)
);

CREATE TABLE operaciones."CodigoOS" (
    "ID" serial PRIMARY KEY,
    "Codigo" integer,
    "Nombre" varchar(150) NOT NULL,
    "Descripcion" varchar(250),
    "IdGrupoOS" integer NOT NULL REFERENCES operaciones."GrupoOS"
);

-- Descripcion is computed from the code and the name.
CREATE TABLE operaciones."TipoOS" (
    "ID" serial PRIMARY KEY,
    "Codigo" integer NOT NULL,
    "Descripcion" varchar(181) GENERATED ALWAYS AS ("Codigo"::text || ' - ' || coalesce("Nombre", '')) STORED,
    "Nombre" varchar(150),
    "IdGrupoOS" integer NOT NULL REFERENCES operaciones."GrupoOS",
    "IdCodigoOS" integer REFERENCES operaciones."CodigoOS",
    "LimiteDias" numeric(18, 2)
);

CREATE TABLE operaciones."TipoControlOperacion" (
    "ID" integer PRIMARY KEY,
    "Nombre" varchar(20) NOT NULL
);

CREATE TABLE operaciones."TipoControlOperacionGrupoOS" (
    "IdGrupoOS" integer REFERENCES operaciones."GrupoOS" ON DELETE CASCADE,
    "IdTipoControlOperacion" integer REFERENCES operaciones."TipoControlOperacion" ON DELETE CASCADE,
    PRIMARY KEY ("IdGrupoOS", "IdTipoControlOperacion")
);

CREATE TABLE operaciones."TipoControlOperacionTipoOS" (
    "IdTipoControlOperacion" integer REFERENCES operaciones."TipoControlOperacion" ON DELETE CASCADE,
    "IdTipoOS" integer REFERENCES operaciones."TipoOS" ON DELETE CASCADE,
    PRIMARY KEY ("IdTipoControlOperacion", "IdTipoOS")
);

CREATE TABLE operaciones."TipoControlOperacionContrata" (
    "IdContrata" integer REFERENCES operaciones."Contrata" ON DELETE CASCADE,
    "IdTipoControlOperacion" integer REFERENCES operaciones."TipoControlOperacion" ON DELETE CASCADE,
    PRIMARY KEY ("IdContrata", "IdTipoControlOperacion")
);

-- Electricity.
CREATE TABLE "operacionesE"."EstadoOS" (
    "ID" serial PRIMARY KEY,
    "Nombre" varchar(10) NOT NULL,
    "Descripcion" varchar(150)
);

CREATE TABLE "operacionesE"."InformeDiarioElectricidad" (
    "ID" serial PRIMARY KEY,
    "IdTipoOS" integer NOT NULL REFERENCES operaciones."TipoOS",
    "IdEstadoOS" integer NOT NULL REFERENCES "operacionesE"."EstadoOS",
    "IdContrata" integer NOT NULL REFERENCES operaciones."Contrata",
    "IdCentro" integer NOT NULL REFERENCES operaciones."Centro",
    "FechaGeneracion" date,
    "FechaInforme" date NOT NULL,
    "OS" integer NOT NULL,
    "NIS" integer,
    "CUPS" varchar(50),
    "ComResolucion" varchar(255),
    "ComGeneracion" varchar(255),
    "EntidadSingular" varchar(100),
    "Municipio" varchar(100),
    "Direccion" varchar(250),
    "FechaEnvio" date,
    "fuce" date,
    "Acc1" varchar(150),
    "Acc2" varchar(150),
    "Acc3" varchar(150),
    "Acc4" varchar(150),
    "Acc5" varchar(150),
    "Acc6" varchar(150),
    "Acc7" varchar(150),
    "Acc8" varchar(150),
    "Acc9" varchar(150),
    "Acc10" varchar(150),
    "Acc11" varchar(150),
    "Acc12" varchar(150),
    "Acc13" varchar(150),
    "Acc14" varchar(150),
    "Acc15" varchar(150)
);

CREATE TABLE "operacionesE"."InformeSemanalElectricidad" (
    "ID" bigserial PRIMARY KEY,
    "IdTipoOS" integer REFERENCES operaciones."TipoOS",
    "IdEstadoOS" integer REFERENCES "operacionesE"."EstadoOS",
    "IdContrata" integer REFERENCES operaciones."Contrata",
    "IdCentro" integer REFERENCES operaciones."Centro",
    "FechaGeneracion" date,
    "FechaInforme" date NOT NULL,
    "NumeroSemana" integer NOT NULL,
    "Año" integer NOT NULL,
    "NIS" integer,
    "EstadoCTTO" integer,
    "FechaAltaCTTO" date,
    "FechaAltaSUM" date,
    "FechaBajaCTTO" date,
    "FechaBajaCTTOAnt" date,
    "Solicitud" varchar(10),
    "Proceso" varchar(10),
    "NIF" integer,
    "Tarifa" varchar(10),
    "ComentarioGeneracion" varchar(255),
    "DescripcionResolucion" varchar(255),
    "FechaUCE" date,
    "Direccion" varchar(255),
    "TipoSUM" integer,
    "EntSingular" varchar(100),
    "EntColectiva" varchar(100),
    "Municipio" varchar(100),
    "Provincia" varchar(100),
    "AreaEje" integer,
    "ICPInstalado" varchar(50),
    "FechaInstalacionICP" date,
    "Fases" integer,
    "IntensidadICP" varchar(100),
    "CodigoResuelveOS" integer,
    "UsuarioGeneraOS" varchar(20),
    "UsuarioModPrecio" varchar(20),
    "PropiedadAPA" integer,
    "UltimaLectura" integer,
    "FechaUltimaLectura" date,
    "CNAE" integer,
    "MIE" integer,
    "TipoPunto" integer,
    "FechaPrimerEnvioContrata" date,
    "Matricula" varchar(20),
    "Alimentacion" bigint,
    "CoordenadaX" integer,
    "CoordenadaY" integer,
    "PerLec" integer,
    "CodigoInst" varchar(20),
    "CodigoRetornoSAT" varchar(20)
);

-- Gas.
-- Final: an operation in this state is finished.
CREATE TABLE "operacionesGas"."Estado" (
    "ID" integer PRIMARY KEY,
    "Nombre" varchar(50) NOT NULL,
    "Final" boolean NOT NULL DEFAULT false
);

CREATE TABLE "operacionesGas"."ResultadoIntervencion" (
    "ID" integer PRIMARY KEY,
    "Nombre" varchar(50) NOT NULL
);

CREATE TABLE "operacionesGas"."MotivoFracaso" (
    "ID" integer PRIMARY KEY,
    "Codigo" char(2) NOT NULL,
    "Descripcion" varchar(50) NOT NULL,
    "Nombre" varchar(50) NOT NULL
);

CREATE TABLE "operacionesGas"."Team" (
    "ID" integer PRIMARY KEY,
    "Nombre" varchar(50) NOT NULL
);

CREATE TABLE "operacionesGas"."TipoOperacion" (
    "ID" integer PRIMARY KEY,
    "Codigo" integer NOT NULL,
    "Nombre" varchar(20) NOT NULL,
    "Descripcion" varchar(20),
    "Limite" integer NOT NULL
);

-- One row per gas operation of a report date: team, operator, region, operation type, state, result,
-- failure reason, and the start and end time of the work.
CREATE TABLE "operacionesGas"."InformeDiarioGas" (
    "ID" serial PRIMARY KEY,
    "FechaInforme" timestamp NOT NULL,
    "IdTeam" integer NOT NULL REFERENCES "operacionesGas"."Team",
    "CodigoOperario" varchar(20),
    "Operario" varchar(100),
    "Comunidad" varchar(50),
    "IdTipoOperacion" integer REFERENCES "operacionesGas"."TipoOperacion",
    "IdEstado" integer REFERENCES "operacionesGas"."Estado",
    "IdResultadoIntervencion" integer REFERENCES "operacionesGas"."ResultadoIntervencion",
    "IdMotivoFracaso" integer REFERENCES "operacionesGas"."MotivoFracaso",
    "HoraInicio" time,
    "HoraFin" time
);
