-- Stored procedures of the gas reports, as PostgreSQL functions in schema dbo. Each takes its parameters in
-- the order that DMOperaciones passes them and returns the columns of its row class.
--
-- All nine read the operations of the given day (the date of FechaInforme) in operacionesGas.InformeDiarioGas,
-- kept by the lists (teams, operation types and intervention results by id, operators by their code; a list
-- keeps the rows whose value is in it, so an empty list keeps none). An operation is finished (terminada)
-- when its state is final (Estado.Final); with estadoFinal only finished operations count. It is a failure
-- (NoExito) when it has a failure reason (MotivoFracaso), a success (Exito) when it is finished without one,
-- and other (Otros) when it is neither: not finished, and no failure reason.
-- Percentages are whole numbers, null where there is nothing to divide by; times are averaged over the
-- operations with both a start and an end time.
CREATE FUNCTION dbo.operaciones_gas(_fecha timestamp, _estado_final boolean, _teams int[], _tipos int[], _resultados int[], _operarios text[])
RETURNS TABLE (team varchar, comunidad varchar, operario varchar, codigo_tipo int, tipo varchar, resultado varchar, motivo char(2),
               terminada boolean, exito int, no_exito int, otros int, inicio time, fin time)
LANGUAGE sql STABLE AS $$
    SELECT t."Nombre", g."Comunidad", g."Operario", o."Codigo", o."Nombre", r."Nombre", m."Codigo", coalesce(e."Final", false),
           (coalesce(e."Final", false) AND m."ID" IS NULL)::int, (m."ID" IS NOT NULL)::int, (NOT coalesce(e."Final", false) AND m."ID" IS NULL)::int,
           g."HoraInicio", g."HoraFin"
      FROM "operacionesGas"."InformeDiarioGas" g
      JOIN "operacionesGas"."Team" t ON t."ID" = g."IdTeam"
      LEFT JOIN "operacionesGas"."TipoOperacion" o ON o."ID" = g."IdTipoOperacion"
      LEFT JOIN "operacionesGas"."Estado" e ON e."ID" = g."IdEstado"
      LEFT JOIN "operacionesGas"."ResultadoIntervencion" r ON r."ID" = g."IdResultadoIntervencion"
      LEFT JOIN "operacionesGas"."MotivoFracaso" m ON m."ID" = g."IdMotivoFracaso"
     WHERE g."FechaInforme"::date = _fecha::date AND (NOT _estado_final OR e."Final")
       AND (_teams IS NULL OR g."IdTeam" = ANY (_teams)) AND (_tipos IS NULL OR g."IdTipoOperacion" = ANY (_tipos))
       AND (_resultados IS NULL OR g."IdResultadoIntervencion" = ANY (_resultados))
       AND (_operarios IS NULL OR g."CodigoOperario" = ANY (_operarios))
$$;

-- Seconds after midnight as a time of day.
CREATE FUNCTION dbo.promedio_hora(_segundos numeric) RETURNS time LANGUAGE sql IMMUTABLE AS $$
    SELECT make_interval(secs => _segundos)::time
$$;

CREATE FUNCTION dbo.spOperacionesGasGetInformeOperacionesCCAA(_fecha timestamp, _teams int[], _tipos int[], _resultados int[], _operarios text[])
RETURNS TABLE ("Team" varchar, "Comunidad" varchar, "OperacionesTerminadas" int, "OperacionesPendientes" int, "PorcentajeOperacionesTerminadas" int)
LANGUAGE sql STABLE AS $$
    SELECT team, comunidad, count(*) FILTER (WHERE terminada)::int, count(*) FILTER (WHERE NOT terminada)::int,
           (100 * count(*) FILTER (WHERE terminada) / count(*))::int
      FROM dbo.operaciones_gas(_fecha, false, _teams, _tipos, _resultados, _operarios)
     GROUP BY team, comunidad ORDER BY team, comunidad
$$;

CREATE FUNCTION dbo.spOperacionesGasGetInformeOperacionesTeam(_fecha timestamp, _estado_final boolean, _teams int[], _tipos int[], _resultados int[], _operarios text[])
RETURNS TABLE ("Team" varchar, "Comunidad" varchar, "OperacionesTerminadas" int, "Exito" int, "NoExito" int, "Otros" int)
LANGUAGE sql STABLE AS $$
    SELECT team, comunidad, count(*) FILTER (WHERE terminada)::int, sum(exito)::int, sum(no_exito)::int, sum(otros)::int
      FROM dbo.operaciones_gas(_fecha, _estado_final, _teams, _tipos, _resultados, _operarios)
     GROUP BY team, comunidad ORDER BY team, comunidad
$$;

CREATE FUNCTION dbo.spOperacionesGasGetInformeOperacionesPromedioHorasTrabajo(_fecha timestamp)
RETURNS TABLE ("Team" varchar, "Comunidad" varchar, "PromedioHoraInicio" time, "PromedioHoraFin" time, "Promedio" text)
LANGUAGE sql STABLE AS $$
    SELECT team, comunidad, dbo.promedio_hora(avg(extract(epoch FROM inicio))), dbo.promedio_hora(avg(extract(epoch FROM fin))),
           to_char(dbo.promedio_hora(avg(extract(epoch FROM fin - inicio))), 'HH24:MI')
      FROM dbo.operaciones_gas(_fecha, false, NULL, NULL, NULL, NULL)
     WHERE inicio IS NOT NULL AND fin IS NOT NULL
     GROUP BY team, comunidad ORDER BY team, comunidad
$$;

CREATE FUNCTION dbo.spOperacionesGasGetInformeOperacionesTiemposOperario(_fecha timestamp, _estado_final boolean, _teams int[], _tipos int[], _resultados int[], _operarios text[])
RETURNS TABLE ("Operario" varchar, "PromedioHoraInicio" time, "PromedioHoraFin" time, "Promedio" text)
LANGUAGE sql STABLE AS $$
    SELECT operario, dbo.promedio_hora(avg(extract(epoch FROM inicio))), dbo.promedio_hora(avg(extract(epoch FROM fin))),
           to_char(dbo.promedio_hora(avg(extract(epoch FROM fin - inicio))), 'HH24:MI')
      FROM dbo.operaciones_gas(_fecha, _estado_final, _teams, _tipos, _resultados, _operarios)
     WHERE inicio IS NOT NULL AND fin IS NOT NULL
     GROUP BY operario ORDER BY operario
$$;

CREATE FUNCTION dbo.spOperacionesGasGetInformeOperacionesTipoOperacion(_fecha timestamp, _estado_final boolean, _teams int[], _tipos int[], _resultados int[], _operarios text[])
RETURNS TABLE ("TipoOperacion" varchar, "Exito" int, "NoExito" int, "PorcentajeExito" int)
LANGUAGE sql STABLE AS $$
    SELECT tipo, sum(exito)::int, sum(no_exito)::int, (100 * sum(exito) / nullif(sum(exito) + sum(no_exito), 0))::int
      FROM dbo.operaciones_gas(_fecha, _estado_final, _teams, _tipos, _resultados, _operarios)
     GROUP BY tipo ORDER BY tipo
$$;

CREATE FUNCTION dbo.spOperacionesGasGetInformeOperacionesResultadosOperario(_fecha timestamp, _estado_final boolean, _teams int[], _tipos int[], _resultados int[], _operarios text[])
RETURNS TABLE ("Operario" varchar, "Exito" int, "NoExito" int, "PorcentajeExito" int)
LANGUAGE sql STABLE AS $$
    SELECT operario, sum(exito)::int, sum(no_exito)::int, (100 * sum(exito) / nullif(sum(exito) + sum(no_exito), 0))::int
      FROM dbo.operaciones_gas(_fecha, _estado_final, _teams, _tipos, _resultados, _operarios)
     GROUP BY operario ORDER BY operario
$$;

CREATE FUNCTION dbo.spOperacionesGasGetInformeOperacionesOperarioTipoOperacion(_fecha timestamp, _estado_final boolean, _teams int[], _tipos int[], _resultados int[], _operarios text[])
RETURNS TABLE ("Operario" varchar, "CodigoTipoOperacion" int, "TipoOperacion" varchar, "ResultadoIntervencion" varchar, "NumeroOperaciones" int)
LANGUAGE sql STABLE AS $$
    SELECT operario, codigo_tipo, tipo, resultado, count(*)::int
      FROM dbo.operaciones_gas(_fecha, _estado_final, _teams, _tipos, _resultados, _operarios)
     GROUP BY operario, codigo_tipo, tipo, resultado ORDER BY operario, codigo_tipo, resultado
$$;

-- Failures, and the share (in per cent) of them that has each failure reason, by its code 00 to 07: per team
-- and region, or per operation type (_por_tipo).
CREATE FUNCTION dbo.sin_exito(_por_tipo boolean, _fecha timestamp, _estado_final boolean, _teams int[], _tipos int[], _resultados int[], _operarios text[])
RETURNS TABLE (team varchar, comunidad varchar, tipo varchar, "NoExito" int, "Motivo00" float8, "Motivo01" float8, "Motivo02" float8,
               "Motivo03" float8, "Motivo04" float8, "Motivo05" float8, "Motivo06" float8, "Motivo07" float8)
LANGUAGE sql STABLE AS $$
    SELECT CASE WHEN NOT _por_tipo THEN team END, CASE WHEN NOT _por_tipo THEN comunidad END, CASE WHEN _por_tipo THEN tipo END, count(*)::int,
           100.0 * count(*) FILTER (WHERE motivo = '00') / count(*), 100.0 * count(*) FILTER (WHERE motivo = '01') / count(*),
           100.0 * count(*) FILTER (WHERE motivo = '02') / count(*), 100.0 * count(*) FILTER (WHERE motivo = '03') / count(*),
           100.0 * count(*) FILTER (WHERE motivo = '04') / count(*), 100.0 * count(*) FILTER (WHERE motivo = '05') / count(*),
           100.0 * count(*) FILTER (WHERE motivo = '06') / count(*), 100.0 * count(*) FILTER (WHERE motivo = '07') / count(*)
      FROM dbo.operaciones_gas(_fecha, _estado_final, _teams, _tipos, _resultados, _operarios)
     WHERE no_exito = 1
     GROUP BY 1, 2, 3 ORDER BY 1, 2, 3
$$;

CREATE FUNCTION dbo.spOperacionesGasGetInformeOperacionesSinExitoTeam(_fecha timestamp, _estado_final boolean, _teams int[], _tipos int[], _resultados int[], _operarios text[])
RETURNS TABLE ("Team" varchar, "Comunidad" varchar, "NoExito" int, "Motivo00" float8, "Motivo01" float8, "Motivo02" float8, "Motivo03" float8,
               "Motivo04" float8, "Motivo05" float8, "Motivo06" float8, "Motivo07" float8)
LANGUAGE sql STABLE AS $$
    SELECT team, comunidad, "NoExito", "Motivo00", "Motivo01", "Motivo02", "Motivo03", "Motivo04", "Motivo05", "Motivo06", "Motivo07"
      FROM dbo.sin_exito(false, _fecha, _estado_final, _teams, _tipos, _resultados, _operarios)
$$;

CREATE FUNCTION dbo.spOperacionesGasGetInformeOperacionesSinExitoTipoOperacion(_fecha timestamp, _estado_final boolean, _teams int[], _tipos int[], _resultados int[], _operarios text[])
RETURNS TABLE ("TipoOperacion" varchar, "NoExito" int, "Motivo00" float8, "Motivo01" float8, "Motivo02" float8, "Motivo03" float8,
               "Motivo04" float8, "Motivo05" float8, "Motivo06" float8, "Motivo07" float8)
LANGUAGE sql STABLE AS $$
    SELECT tipo, "NoExito", "Motivo00", "Motivo01", "Motivo02", "Motivo03", "Motivo04", "Motivo05", "Motivo06", "Motivo07"
      FROM dbo.sin_exito(true, _fecha, _estado_final, _teams, _tipos, _resultados, _operarios)
$$;
