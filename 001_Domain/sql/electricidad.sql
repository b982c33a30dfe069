-- Stored procedures of the electricity reports, as PostgreSQL functions in schema dbo. Each takes its
-- parameters in the order that DMOperaciones passes them (lists arrive as int arrays; a list filter keeps
-- the rows whose id is in it, so an empty list keeps none) and returns the columns of its row class.

-- Imports: the CSV file (a path on the database's machine) has a header row that names the table's
-- columns it holds, in any order, but ID (weekly: nor NumeroSemana, Año); dates are written yyyy-mm-dd.
-- Importing the same week and year (daily: the same report dates) again replaces the rows imported before.
-- importar_csv loads the file into the temporary table carga and returns carga's columns.
CREATE FUNCTION dbo.importar_csv(_tabla text, _excluidas text[], _fichero text) RETURNS text
LANGUAGE plpgsql AS $$
DECLARE
    _columnas text;
    _cabecera text;
BEGIN
    SELECT string_agg(quote_ident(column_name), ', ' ORDER BY ordinal_position) INTO _columnas
      FROM information_schema.columns
     WHERE table_schema = 'operacionesE' AND table_name = _tabla AND column_name <> ALL (_excluidas || 'ID'::text);
    SELECT string_agg(quote_ident(trim(both E' \r"' FROM c)), ', ') INTO _cabecera
      FROM unnest(string_to_array(split_part(pg_read_file(_fichero, 0, 65536), E'\n', 1), ',')) c;
    DROP TABLE IF EXISTS carga;
    EXECUTE format('CREATE TEMP TABLE carga AS SELECT %s FROM "operacionesE".%I WITH NO DATA', _columnas, _tabla);
    EXECUTE format('COPY carga (%s) FROM %L WITH (FORMAT csv, HEADER true)', _cabecera, _fichero);
    RETURN _columnas;
END $$;

CREATE FUNCTION dbo.spOperacionesElectricidadImportarInformeSemanal(_semana int, _año int, _fichero text) RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
    _columnas text := dbo.importar_csv('InformeSemanalElectricidad', ARRAY['NumeroSemana', 'Año'], _fichero);
BEGIN
    DELETE FROM "operacionesE"."InformeSemanalElectricidad" WHERE "NumeroSemana" = _semana AND "Año" = _año;
    EXECUTE format('INSERT INTO "operacionesE"."InformeSemanalElectricidad" (%s, "NumeroSemana", "Año") SELECT %1$s, $1, $2 FROM carga', _columnas)
      USING _semana, _año;
    DROP TABLE carga;
END $$;

CREATE FUNCTION dbo.spOperacionesElectricidadImportarInformeDiario(_fichero text) RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
    _columnas text := dbo.importar_csv('InformeDiarioElectricidad', ARRAY[]::text[], _fichero);
BEGIN
    DELETE FROM "operacionesE"."InformeDiarioElectricidad" WHERE "FechaInforme" IN (SELECT "FechaInforme" FROM carga);
    EXECUTE format('INSERT INTO "operacionesE"."InformeDiarioElectricidad" (%s) SELECT %1$s FROM carga', _columnas);
    DROP TABLE carga;
END $$;

-- The orders of one daily report (_diario) or of one week's report (all weeks of the year when _semana is
-- null), with their age in days: the days from their generation to the report date. Null _estados: any.
CREATE FUNCTION dbo.ordenes_electricidad(_diario boolean, _fecha date, _año int, _semana int,
                                         _tipos int[], _estados int[], _centros int[], _contratas int[])
RETURNS TABLE ("IdTipoOS" int, "IdEstadoOS" int, "IdCentro" int, "IdContrata" int, "FechaGeneracion" date, "FechaInforme" date, "NumeroSemana" int, "Edad" int)
LANGUAGE sql STABLE AS $$
    SELECT * FROM (
        SELECT d."IdTipoOS", d."IdEstadoOS", d."IdCentro", d."IdContrata", d."FechaGeneracion", d."FechaInforme", NULL::int, d."FechaInforme" - d."FechaGeneracion"
          FROM "operacionesE"."InformeDiarioElectricidad" d WHERE _diario AND d."FechaInforme" = _fecha
        UNION ALL
        SELECT s."IdTipoOS", s."IdEstadoOS", s."IdCentro", s."IdContrata", s."FechaGeneracion", s."FechaInforme", s."NumeroSemana", s."FechaInforme" - s."FechaGeneracion"
          FROM "operacionesE"."InformeSemanalElectricidad" s WHERE NOT _diario AND s."Año" = _año AND (_semana IS NULL OR s."NumeroSemana" = _semana)
    ) o (t, e, c, ct, g, i, n, edad)
    WHERE t = ANY (_tipos) AND (_estados IS NULL OR e = ANY (_estados)) AND c = ANY (_centros) AND ct = ANY (_contratas)
$$;

CREATE TYPE dbo."InformeProcesadoMedidaIndustrial" AS (
    "IdTipoOS" int, "TipoOS" int, "LimiteDias" numeric, "IdEstadoOS" int, "EstadoOS" varchar, "IdCentro" int, "CodigoCentro" int,
    "DescripcionCentro" varchar, "IdContrata" int, "CodigoContrata" int, "Contrata" varchar, "Rango0" int, "Rango1" int, "Rango2" int,
    "Rango3" int, "Rango4" int, "Rango5" int, "Rango6" int, "Rango7" int, "TotalDias" int, "PromedioDias" int,
    "OperacionesSuperioresLimite" int, "Total" int);

-- Processed report: a row per order type of the group, centre and contractor (and state, with _por_estado).
-- Rango0 to Rango7 count the orders by age in whole weeks: Rango0 under 7 days, Rango1 7 to 13, ...,
-- Rango6 42 to 48, Rango7 49 days or more. TotalDias adds the ages, PromedioDias is their average in whole
-- days, OperacionesSuperioresLimite counts the orders older than the type's LimiteDias.
CREATE FUNCTION dbo.informe_procesado(_diario boolean, _fecha date, _año int, _semana int, _grupo int,
                                      _tipos int[], _estados int[], _centros int[], _contratas int[], _por_estado boolean)
RETURNS SETOF dbo."InformeProcesadoMedidaIndustrial" LANGUAGE sql STABLE AS $$
    SELECT t."ID", t."Codigo", t."LimiteDias", e."ID", e."Nombre", c."ID", c."Codigo", c."Descripcion", ct."ID", ct."Codigo", ct."Nombre",
           count(*) FILTER (WHERE o."Edad" / 7 = 0)::int, count(*) FILTER (WHERE o."Edad" / 7 = 1)::int,
           count(*) FILTER (WHERE o."Edad" / 7 = 2)::int, count(*) FILTER (WHERE o."Edad" / 7 = 3)::int,
           count(*) FILTER (WHERE o."Edad" / 7 = 4)::int, count(*) FILTER (WHERE o."Edad" / 7 = 5)::int,
           count(*) FILTER (WHERE o."Edad" / 7 = 6)::int, count(*) FILTER (WHERE o."Edad" / 7 >= 7)::int,
           coalesce(sum(o."Edad"), 0)::int, (coalesce(sum(o."Edad"), 0) / count(*))::int,
           count(*) FILTER (WHERE o."Edad" > t."LimiteDias")::int, count(*)::int
      FROM dbo.ordenes_electricidad(_diario, _fecha, _año, _semana, _tipos, _estados, _centros, _contratas) o
      JOIN operaciones."TipoOS" t ON t."ID" = o."IdTipoOS" AND t."IdGrupoOS" = _grupo
      JOIN operaciones."Centro" c ON c."ID" = o."IdCentro"
      JOIN operaciones."Contrata" ct ON ct."ID" = o."IdContrata"
      LEFT JOIN "operacionesE"."EstadoOS" e ON _por_estado AND e."ID" = o."IdEstadoOS"
     GROUP BY t."ID", e."ID", c."ID", ct."ID"
     ORDER BY t."Codigo", c."Codigo", ct."Codigo", e."ID"
$$;

CREATE TYPE dbo."InformeProcesado" AS (
    "IdTipoOS" int, "TipoOS" int, "LimiteDias" numeric, "IdCentro" int, "CodigoCentro" int, "DescripcionCentro" varchar,
    "IdContrata" int, "CodigoContrata" int, "Contrata" varchar, "Rango0" int, "Rango1" int, "Rango2" int, "Rango3" int,
    "Rango4" int, "Rango5" int, "Rango6" int, "Rango7" int, "TotalDias" int, "PromedioDias" int, "OperacionesSuperioresLimite" int, "Total" int);

CREATE FUNCTION dbo.informe_procesado_sin_estado(_diario boolean, _fecha date, _año int, _semana int, _grupo int,
                                                 _tipos int[], _estados int[], _centros int[], _contratas int[])
RETURNS SETOF dbo."InformeProcesado" LANGUAGE sql STABLE AS $$
    SELECT "IdTipoOS", "TipoOS", "LimiteDias", "IdCentro", "CodigoCentro", "DescripcionCentro", "IdContrata", "CodigoContrata", "Contrata",
           "Rango0", "Rango1", "Rango2", "Rango3", "Rango4", "Rango5", "Rango6", "Rango7", "TotalDias", "PromedioDias", "OperacionesSuperioresLimite", "Total"
      FROM dbo.informe_procesado(_diario, _fecha, _año, _semana, _grupo, _tipos, _estados, _centros, _contratas, false)
$$;

CREATE FUNCTION dbo.spOperacionesElectricidadGetInformeDiario(_fecha date, _grupo int, _tipos int[], _estados int[], _centros int[], _contratas int[])
RETURNS SETOF dbo."InformeProcesado" LANGUAGE sql STABLE AS $$
    SELECT * FROM dbo.informe_procesado_sin_estado(true, _fecha, NULL, NULL, _grupo, _tipos, _estados, _centros, _contratas)
$$;

CREATE FUNCTION dbo.spOperacionesElectricidadGetInformeSemanal(_año int, _semana int, _grupo int, _tipos int[], _estados int[], _centros int[], _contratas int[])
RETURNS SETOF dbo."InformeProcesado" LANGUAGE sql STABLE AS $$
    SELECT * FROM dbo.informe_procesado_sin_estado(false, NULL, _año, _semana, _grupo, _tipos, _estados, _centros, _contratas)
$$;

-- Industrial metering: the weekly processed report split by state (states come before types).
CREATE FUNCTION dbo.spOperacionesElectricidadGetInformeSemanalMedidaIndustrial(_año int, _semana int, _grupo int, _estados int[], _tipos int[], _centros int[], _contratas int[])
RETURNS SETOF dbo."InformeProcesadoMedidaIndustrial" LANGUAGE sql STABLE AS $$
    SELECT * FROM dbo.informe_procesado(false, NULL, _año, _semana, _grupo, _tipos, _estados, _centros, _contratas, true)
$$;

-- Details: the rows behind one cell, with the names of the type's group, the state, the contractor and the
-- centre, and the type's code.
CREATE VIEW dbo."DetallesInformeDiarioElectricidad" AS
    SELECT d.*, t."Codigo" AS "TipoOS", g."Nombre" AS "GrupoOS", e."Nombre" AS "EstadoOS", ct."Nombre" AS "Contrata", c."Nombre" AS "Centro"
      FROM "operacionesE"."InformeDiarioElectricidad" d
      JOIN operaciones."TipoOS" t ON t."ID" = d."IdTipoOS" JOIN operaciones."GrupoOS" g ON g."ID" = t."IdGrupoOS"
      JOIN "operacionesE"."EstadoOS" e ON e."ID" = d."IdEstadoOS" JOIN operaciones."Contrata" ct ON ct."ID" = d."IdContrata"
      JOIN operaciones."Centro" c ON c."ID" = d."IdCentro";

CREATE VIEW dbo."DetallesInformeSemanalElectricidad" AS
    SELECT s.*, t."Codigo" AS "TipoOS", g."Nombre" AS "GrupoOS", e."Nombre" AS "EstadoOS", ct."Nombre" AS "Contrata", c."Nombre" AS "Centro"
      FROM "operacionesE"."InformeSemanalElectricidad" s
      JOIN operaciones."TipoOS" t ON t."ID" = s."IdTipoOS" JOIN operaciones."GrupoOS" g ON g."ID" = t."IdGrupoOS"
      JOIN "operacionesE"."EstadoOS" e ON e."ID" = s."IdEstadoOS" JOIN operaciones."Contrata" ct ON ct."ID" = s."IdContrata"
      JOIN operaciones."Centro" c ON c."ID" = s."IdCentro";

CREATE FUNCTION dbo.spOperacionesElectricidadGetDetallesInformeDiario(_fecha date, _tipo int, _estados int[], _contrata int, _centro int)
RETURNS SETOF dbo."DetallesInformeDiarioElectricidad" LANGUAGE sql STABLE AS $$
    SELECT * FROM dbo."DetallesInformeDiarioElectricidad"
     WHERE "FechaInforme" = _fecha AND "IdTipoOS" = _tipo AND "IdEstadoOS" = ANY (_estados) AND "IdContrata" = _contrata AND "IdCentro" = _centro
     ORDER BY "ID"
$$;

CREATE FUNCTION dbo.spOperacionesElectricidadGetDetallesInformeSemanal(_año int, _semanas int[], _tipo int, _estados int[], _contrata int, _centro int)
RETURNS SETOF dbo."DetallesInformeSemanalElectricidad" LANGUAGE sql STABLE AS $$
    SELECT * FROM dbo."DetallesInformeSemanalElectricidad"
     WHERE "Año" = _año AND "NumeroSemana" = ANY (_semanas) AND "IdTipoOS" = _tipo AND "IdEstadoOS" = ANY (_estados)
       AND "IdContrata" = _contrata AND "IdCentro" = _centro
     ORDER BY "ID"
$$;

-- Row types with a column a week, Semana1 to Semana52, between the figures before and after them.
DO $$
DECLARE
    _semanas text := (SELECT string_agg(format('"Semana%s" int', w), ', ') FROM generate_series(1, 52) w);
BEGIN
    EXECUTE format('CREATE TYPE dbo."InformeResumenMedidaIndustrial" AS ("GrupoOS" varchar, %s, "SemanaActualPendientes" int)', _semanas);
    EXECUTE format('CREATE TYPE dbo."InformeMedidaIndustrialCampaña" AS ("IdCentro" int, "IdContrata" int, "IdTipoOS" int, "Centro" varchar, '
                   '"Contrata" varchar, "TipoOS" int, %s, "TotalAR" int, "Promedio" numeric, "PendientesOT" int, "AcumuladoOA" int, "PendientesON" int)', _semanas);
END $$;

-- Summary: a row per group of the list; SemanaN counts the group's orders in week N's report of the year
-- (null where the year has no report for that week), SemanaActualPendientes those of the given week.
CREATE FUNCTION dbo.spOperacionesElectricidadGetResumenMedidaIndustrial(_año int, _semana int, _grupos int[], _tipos int[], _centros int[], _contratas int[])
RETURNS SETOF dbo."InformeResumenMedidaIndustrial" LANGUAGE sql STABLE AS $$
    WITH semanas AS (SELECT DISTINCT "NumeroSemana" AS n FROM "operacionesE"."InformeSemanalElectricidad" WHERE "Año" = _año),
    cuentas AS (
        SELECT g."ID" AS grupo, g."Nombre" AS nombre, s.n, count(o."IdTipoOS") AS total
          FROM operaciones."GrupoOS" g CROSS JOIN semanas s
          LEFT JOIN (dbo.ordenes_electricidad(false, NULL, _año, NULL, _tipos, NULL, _centros, _contratas) o
                     JOIN operaciones."TipoOS" t ON t."ID" = o."IdTipoOS") ON t."IdGrupoOS" = g."ID" AND o."NumeroSemana" = s.n
         WHERE g."ID" = ANY (_grupos)
         GROUP BY g."ID", s.n),
    filas AS (
        SELECT g."ID" AS grupo, jsonb_build_object('GrupoOS', g."Nombre", 'SemanaActualPendientes', coalesce(sum(c.total) FILTER (WHERE c.n = _semana), 0))
               || coalesce(jsonb_object_agg('Semana' || c.n, c.total) FILTER (WHERE c.n IS NOT NULL), '{}') AS fila
          FROM operaciones."GrupoOS" g LEFT JOIN cuentas c ON c.grupo = g."ID"
         WHERE g."ID" = ANY (_grupos)
         GROUP BY g."ID")
    SELECT r.* FROM filas f CROSS JOIN LATERAL jsonb_populate_record(NULL::dbo."InformeResumenMedidaIndustrial", f.fila) r ORDER BY f.grupo
$$;

-- Campaign: a row per centre, contractor and order type of the lists, over the year's weekly reports.
-- SemanaN counts the orders in week N's report (null where there is none). TotalAR adds the weeks up to the
-- given one and Promedio is their average over the weeks with a report. Of the given week's orders,
-- PendientesOT counts all, PendientesON the new ones (generated in the seven days before the report date)
-- and AcumuladoOA those carried from before (OT less ON).
CREATE FUNCTION dbo.spOperacionesElectricidadGetInformeSemanalMedidaIndustrialCampaña(_año int, _semana int, _tipos int[], _centros int[], _contratas int[])
RETURNS SETOF dbo."InformeMedidaIndustrialCampaña" LANGUAGE sql STABLE AS $$
    WITH o AS (SELECT * FROM dbo.ordenes_electricidad(false, NULL, _año, NULL, _tipos, NULL, _centros, _contratas)),
    semanas AS (SELECT "IdCentro", "IdContrata", "IdTipoOS", "NumeroSemana" AS n, count(*) AS total FROM o GROUP BY 1, 2, 3, 4),
    actual AS (
        SELECT "IdCentro", "IdContrata", "IdTipoOS", count(*) AS ot, count(*) FILTER (WHERE "FechaGeneracion" > "FechaInforme" - 7) AS nuevas
          FROM o WHERE "NumeroSemana" = _semana GROUP BY 1, 2, 3),
    filas AS (
        SELECT s."IdCentro", s."IdContrata", s."IdTipoOS", jsonb_object_agg('Semana' || s.n, s.total)
               || jsonb_build_object('TotalAR', coalesce(sum(s.total) FILTER (WHERE s.n <= _semana), 0),
                                     'Promedio', coalesce(avg(s.total) FILTER (WHERE s.n <= _semana), 0)) AS fila
          FROM semanas s GROUP BY 1, 2, 3)
    SELECT r.* FROM filas f
      JOIN operaciones."Centro" c ON c."ID" = f."IdCentro"
      JOIN operaciones."Contrata" ct ON ct."ID" = f."IdContrata"
      JOIN operaciones."TipoOS" t ON t."ID" = f."IdTipoOS"
      LEFT JOIN actual a ON (a."IdCentro", a."IdContrata", a."IdTipoOS") = (f."IdCentro", f."IdContrata", f."IdTipoOS")
      CROSS JOIN LATERAL jsonb_populate_record(NULL::dbo."InformeMedidaIndustrialCampaña", f.fila || jsonb_build_object(
          'IdCentro', c."ID", 'IdContrata', ct."ID", 'IdTipoOS', t."ID", 'Centro', c."Nombre", 'Contrata', ct."Nombre", 'TipoOS', t."Codigo",
          'PendientesOT', coalesce(a.ot, 0), 'PendientesON', coalesce(a.nuevas, 0), 'AcumuladoOA', coalesce(a.ot - a.nuevas, 0))) r
     ORDER BY c."Codigo", ct."Codigo", t."Codigo"
$$;

-- The years that have weekly reports (the name is spelled so by its caller).
CREATE FUNCTION dbo.spOperacionesElectridadGetAños() RETURNS SETOF int LANGUAGE sql STABLE AS $$
    SELECT DISTINCT "Año" FROM "operacionesE"."InformeSemanalElectricidad" ORDER BY 1
$$;
