/*
 * Data-access layer for operations reports on electricity and gas, built on one Entity Framework
 * context held in the public db property. Most methods turn their arguments into SqlParameters and
 * run a stored procedure with EXEC. Scalars are bound directly, while integer and string arrays
 * become table-valued parameters through the two private list builders. Imports run as commands;
 * reports run as queries mapped onto a result type and copied into a list before returning. Lookup
 * methods instead return deferred queries over the context's sets, so they need the same context
 * still alive when enumerated. Every public method except the constructor first re-creates the
 * context if db has been set to null.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using EntitiesControlOperaciones.Entities;
using EntitiesControlOperaciones.Electricidad.SP;
using EntitiesControlOperaciones.Gas.Otros;
using EntitiesControlOperaciones.Gas.SP;

namespace Domain.DAL
{
    /// <summary>
    /// One instance owns one OperacionesContext for its lifetime, and every method below shares it,
    /// including any entities it is tracking.
    /// </summary>
    public class DMOperaciones
    {
            /// <summary>
            /// Public and settable, so a caller can swap or clear the context; each method checks
            /// for null and builds a fresh context in that case.
            /// </summary>
            public OperacionesContext db{get;set;}
            /// <summary>
            /// Builds the context and turns off change detection, lazy loading and proxy creation
            /// before any query runs.
            /// </summary>
            public DMOperaciones()
            {
                db = new OperacionesContext();

                // With automatic change detection off, SaveChanges in EF6 does not scan tracked
                // entities for property edits. Such edits reach the database only if the entry
                // state is set explicitly or DetectChanges is called first.
                this.db.Configuration.AutoDetectChangesEnabled = false;
                // With lazy loading off, navigation properties on entities returned by the lookup
                // methods stay unloaded. Navigations used inside a LINQ Where are still translated
                // to SQL, so the filters below keep working.
                this.db.Configuration.LazyLoadingEnabled = false;
                // Without proxies, the context materializes plain entity instances, so no lazy
                // loading or change tracking by proxy is possible.
                this.db.Configuration.ProxyCreationEnabled = false;
            }

            /// <summary>
            /// Packs integer IDs into a one-column DataTable sent as a structured (table-valued)
            /// parameter typed by SQLType, by default dbo.ListaID. For example, [3, 5, 7] becomes a
            /// table of three rows with values 3, 5 and 7. An empty array yields an empty table,
            /// and a null array throws when Count is called.
            /// </summary>
            private SqlParameter GetParameterList(IEnumerable<int> lstID, string paramName, string SQLType = "dbo.ListaID", string field = "ID")
            {
                SqlParameter listaIDParam = new SqlParameter(paramName, SqlDbType.Structured);
                // The table type name must match a user-defined table type on the server whose
                // single column accepts int; otherwise the EXEC fails when executed.
                listaIDParam.TypeName = SQLType;
                DataTable tbListaIDs = new DataTable();
                // Table-valued parameters are matched by column position, so the one column added
                // here must line up with the table type's only column.
                tbListaIDs.Columns.Add(field, typeof(int));

                // Rows are added in the enumeration order of lstID, and duplicates are kept as
                // separate rows.
                for (int i = 0; i < lstID.Count(); i++)
                {
                    tbListaIDs.Rows.Add(lstID.ElementAt(i));
                }

                listaIDParam.Value = tbListaIDs;

                return listaIDParam;
            }

            /// <summary>
            /// Same construction as GetParameterList, but with a string column and the default type
            /// dbo.ListaString. The gas report methods use it for operator filters.
            /// </summary>
            private SqlParameter GetParameterListString(IEnumerable<string> lstID, string paramName, string SQLType = "dbo.ListaString", string field = "ID")
            {
                SqlParameter listaIDParam = new SqlParameter(paramName, SqlDbType.Structured);
                listaIDParam.TypeName = SQLType;
                DataTable tbListaIDs = new DataTable();
                // String values are added as they are, so a null element becomes a null row in the
                // table rather than being skipped.
                tbListaIDs.Columns.Add(field, typeof(string));

                for (int i = 0; i < lstID.Count(); i++)
                {
                    tbListaIDs.Rows.Add(lstID.ElementAt(i));
                }

                listaIDParam.Value = tbListaIDs;

                return listaIDParam;
            }

            /// <summary>
            /// Runs the weekly electricity import procedure for the given week and year. The file
            /// name is passed to the procedure as is; nothing is read or returned on the client
            /// side.
            /// </summary>
            public void ImportarInformeSemanalElectricidad(int numeroSemana, int año, string filename)
            {
                // Re-creates the context if a caller cleared db; this same guard opens every
                // public method below.
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@numeroSemana", SqlDbType.Int);
                param1.Value = numeroSemana;
                var param2 = new SqlParameter("@año", SqlDbType.Int);
                param2.Value = año;
                // The file name parameter is declared as NVarChar with size 255.
                var param3 = new SqlParameter("@filenameCSV", SqlDbType.NVarChar, 255);
                param3.Value = filename;

                string procName = "spOperacionesElectricidadImportarInformeSemanal";
                // The EXEC text binds the parameters by position, so the order of the placeholders
                // must match the procedure's parameter order. The names in the text must match the
                // SqlParameter names.
                this.db.Database.ExecuteSqlCommand("EXEC " + procName + " @numeroSemana, @año, @filenameCSV", param1, param2, param3);
            }

            /// <summary>
            /// Runs the daily electricity import procedure with only a file name, as a command with
            /// no result set.
            /// </summary>
            public void ImportarInformeDiarioElectricidad(string filename)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@filenameCSV", SqlDbType.NVarChar, 255);
                param1.Value = filename;

                string procName = "spOperacionesElectricidadImportarInformeDiario";
                // Executes immediately through ExecuteSqlCommand; the returned affected-row count
                // is discarded.
                this.db.Database.ExecuteSqlCommand("EXEC " + procName + " @filenameCSV", param1);
            }

            /// <summary>
            /// Daily electricity report for a date and operation group, filtered by four ID lists
            /// sent as table-valued parameters. The rows are mapped onto InformeProcesado.
            /// </summary>
            public IEnumerable<InformeProcesado> GetInformeDiarioElectricidad(DateTime fecha, int idGrupoOperacion, int[] tipoOS, int[] estadosOS, int[] centros, int[] contratas)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                // SqlDbType.Date sends only the date part, so any time of day on fecha is dropped,
                // unlike the gas reports, which send a full DateTime.
                var param1 = new SqlParameter("@fecha", SqlDbType.Date);
                param1.Value = fecha;
                var param2 = new SqlParameter("@grupoOperacion", SqlDbType.Int);
                param2.Value = idGrupoOperacion;
                // Each filter array becomes its own dbo.ListaID table. How an empty list is
                // treated (as no filter or as no match) is up to the procedure.
                var param3 = this.GetParameterList(tipoOS, "@tipoOS");
                var param4 = this.GetParameterList(estadosOS, "@estadosOS");
                var param5 = this.GetParameterList(centros, "@centros");
                var param6 = this.GetParameterList(contratas, "@contratas");

                string procName = "spOperacionesElectricidadGetInformeDiario";
                // SqlQuery maps result columns onto InformeProcesado properties by name. ToList
                // runs the query now, so the result does not depend on the context afterwards.
                return this.db.Database.SqlQuery<InformeProcesado>("EXEC " + procName + " @fecha, @grupoOperacion, @tipoOS, @estadosOS, @centros, @contratas", param1, param2, param3, param4, param5, param6).ToList();
            }

            /// <summary>
            /// Detail rows behind one cell of the daily report, for a single order type, contractor
            /// and centre, with the states given as a list.
            /// </summary>
            public IEnumerable<DetallesInformeDiarioElectricidad> GetDetallesInformeDiarioElectricidad(DateTime fecha, int idTipoOS, int[] idEstadosOS, int idContrata, int idCentro)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@fecha", SqlDbType.Date);
                param1.Value = fecha;
                var param2 = new SqlParameter("@idTipoOS", SqlDbType.Int);
                param2.Value = idTipoOS;
               
                // Only the states arrive as a list here; type, contractor and centre are single
                // ints.
                var param3 = this.GetParameterList(idEstadosOS, "@idEstadosOS");
                
                var param4 = new SqlParameter("@idContrata", SqlDbType.Int);
                param4.Value = idContrata;
                var param5 = new SqlParameter("@idCentro", SqlDbType.Int);
                param5.Value = idCentro;

                string procName = "spOperacionesElectricidadGetDetallesInformeDiario";
                // The five placeholders follow the order of date, type, states, contractor and
                // centre, and that order must match the procedure.
                return this.db.Database.SqlQuery<DetallesInformeDiarioElectricidad>("EXEC " + procName + " @fecha, @idTipoOS, @idEstadosOS, @idContrata, @idCentro", param1, param2, param3, param4, param5).ToList();
            }

            /// <summary>
            /// Weekly electricity report, addressed by year and week number instead of a date, with
            /// the same four list filters as the daily report.
            /// </summary>
            public IEnumerable<InformeProcesado> GetInformeSemanalElectricidad(int año, int numeroSemana, int idGrupoOperacion, int[] tipoOS, int[] estadoOS, int[] centros, int[] contratas)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@año", SqlDbType.Int);
                param1.Value = año;
                var param2 = new SqlParameter("@numeroSemana", SqlDbType.Int);
                param2.Value = numeroSemana;
                var param3 = new SqlParameter("@grupoOperacion", SqlDbType.Int);
                param3.Value = idGrupoOperacion;
                // List filters follow the order type, states, centres and contractors in both the
                // parameter list and the EXEC text.
                var param4 = this.GetParameterList(tipoOS, "@tipoOS");
                var param5 = this.GetParameterList(estadoOS, "@estadosOS");
                var param6 = this.GetParameterList(centros, "@centros");
                var param7 = this.GetParameterList(contratas, "@contratas");
                
                string procName = "spOperacionesElectricidadGetInformeSemanal";
                return this.db.Database.SqlQuery<InformeProcesado>("EXEC " + procName + " @año, @numeroSemana, @grupoOperacion, @tipoOS, @estadosOS, @centros, @contratas", param1, param2, param3, param4, param5, param6, param7).ToList();
            }

            /// <summary>
            /// Weekly detail rows for one order type, contractor and centre across several weeks of
            /// one year. Returns a List instead of an IEnumerable.
            /// </summary>
            public List<DetallesInformeSemanalElectricidad> GetDetallesInformeSemanalElectricidad(int año, int[] semanas, int idTipoOS, int[] estadosOS, int idContrata, int idCentro)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@año", SqlDbType.Int);
                param1.Value = año;
                // The weeks go in as a table of ints, so [10, 11] asks for both weeks in one call.
                var param2 = this.GetParameterList(semanas, "@semanas");
                
                var param3 = new SqlParameter("@idTipoOS", SqlDbType.Int);
                param3.Value = idTipoOS;
               
                var param4 = this.GetParameterList(estadosOS, "@estadosOS");
                var param5 = new SqlParameter("@idContrata", SqlDbType.Int);
                param5.Value = idContrata;
                var param6 = new SqlParameter("@idCentro", SqlDbType.Int);
                param6.Value = idCentro;


                string procName = "spOperacionesElectricidadGetDetallesInformeSemanal";
                return this.db.Database.SqlQuery<DetallesInformeSemanalElectricidad>("EXEC " + procName + " @año, @semanas, @idTipoOS, @estadosOS, @idContrata, @idCentro", param1, param2, param3, param4, param5, param6).ToList();
            }

            /// <summary>
            /// Weekly report of industrial measurements, mapped onto
            /// InformeProcesadoMedidaIndustrial.
            /// </summary>
            public IEnumerable<InformeProcesadoMedidaIndustrial> GetInformeSemanalElectricidadMedidasIndustriales(int año, int numeroSemana, int idGrupoOperacion, int[] estadosOS, int[] tipoOS, int[] centros, int[] contratas)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@año", SqlDbType.Int);
                param1.Value = año;
                var param2 = new SqlParameter("@numeroSemana", SqlDbType.Int);
                param2.Value = numeroSemana;
                var param3 = new SqlParameter("@grupoOperacion", SqlDbType.Int);
                param3.Value = idGrupoOperacion;
                // Here the states list comes before the order types, the reverse of
                // GetInformeSemanalElectricidad. The EXEC text keeps that same order, so both must
                // move together if the procedure's signature changes.
                var param4 = this.GetParameterList(estadosOS, "@estadosOS");
                var param5 = this.GetParameterList(tipoOS, "@tipoOS");
                var param6 = this.GetParameterList(centros, "@centros");
                var param7 = this.GetParameterList(contratas, "@contratas");

                string procName = "spOperacionesElectricidadGetInformeSemanalMedidaIndustrial";
                return this.db.Database.SqlQuery<InformeProcesadoMedidaIndustrial>("EXEC " + procName + " @año, @numeroSemana, @grupoOperacion, @estadosOS, @tipoOS, @centros, @contratas", param1, param2, param3, param4, param5, param6, param7).ToList();
            }

            /// <summary>
            /// Summary of industrial measurements for a week, filtered by a list of groups rather
            /// than one group ID.
            /// </summary>
            public IEnumerable<InformeResumenMedidaIndustrial> GetInformeElectricidadResumenMedidasIndustriales(int año, int numeroSemana, int[] gruposOS, int[] tipoOS, int[] centros, int[] contratas)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@año", SqlDbType.Int);
                param1.Value = año;
                var param2 = new SqlParameter("@numeroSemana", SqlDbType.Int);
                param2.Value = numeroSemana;
                // Groups go in as a table, so several groups can be summarised in one call.
                var param3 = this.GetParameterList(gruposOS, "@gruposOS");
                var param4 = this.GetParameterList(tipoOS, "@tipoOS");
                var param5 = this.GetParameterList(centros, "@centros");
                var param6 = this.GetParameterList(contratas, "@contratas");

                string procName = "spOperacionesElectricidadGetResumenMedidaIndustrial";
                return this.db.Database.SqlQuery<InformeResumenMedidaIndustrial>("EXEC " + procName + " @año, @numeroSemana, @gruposOS, @tipoOS, @centros, @contratas", param1, param2, param3, param4, param5, param6).ToList();
            }

            /// <summary>
            /// Weekly industrial-measurement campaign report, filtered by order types, centres and
            /// contractors only, with no group or state filter.
            /// </summary>
            public List<InformeMedidaIndustrialCampaña> GetInformeSemanalElectricidadMedidasIndustrialesCampaña(int año, int numeroSemana, int[] tiposOS, int[] centros, int[] contratas)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@año", SqlDbType.Int);
                param1.Value = año;
                var param2 = new SqlParameter("@numeroSemana", SqlDbType.Int);
                param2.Value = numeroSemana;
                // This list is named @tiposOS, in the plural, unlike @tipoOS in the other reports;
                // the name in the EXEC text must match it.
                var param3 = this.GetParameterList(tiposOS, "@tiposOS");
                var param4 = this.GetParameterList(centros, "@centros");
                var param5 = this.GetParameterList(contratas, "@contratas");

                string procName = "spOperacionesElectricidadGetInformeSemanalMedidaIndustrialCampaña";
                return this.db.Database.SqlQuery<InformeMedidaIndustrialCampaña>("EXEC " + procName + " @año, @numeroSemana, @tiposOS, @centros, @contratas", param1, param2, param3, param4, param5).ToList();
            }

            /// <summary>
            /// Returns the whole EstadoOS set without materializing it, so each enumeration queries
            /// the database again and requires a live context.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Electricidad.Entities.EstadoOS> GetEstadosOS()
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                // The DbSet is returned as is; the entities it yields are tracked by this context.
                return this.db.EstadoOS;
            }
            /// <summary>
            /// Groups linked to the given control-operation type; the query is deferred until
            /// enumerated.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Common.GrupoOS> GetGruposOS(int idTipoControlOperacion)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                // The Any over TipoControlOperacion is translated to SQL, so it works even though
                // lazy loading is off. On the returned entities, however, that collection stays
                // unloaded.
                return this.db.GrupoOS.Where(x => x.TipoControlOperacion.Any(y => y.ID == idTipoControlOperacion));
            }
            /// <summary>
            /// Order types linked to the given control-operation type, using the same deferred
            /// many-to-many filter as GetGruposOS.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Common.TipoOS> GetTiposOS(int idTipoControlOperacion)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                return this.db.TipoOS.Where(x => x.TipoControlOperacion.Any(y => y.ID == idTipoControlOperacion));
            }
            /// <summary>
            /// All centres, unfiltered and deferred.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Common.Centro> GetCentros()
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                return this.db.Centro;
            }
            /// <summary>
            /// Contractors linked to the given control-operation type, using the same deferred
            /// filter as GetGruposOS.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Common.Contrata> GetContratas(int idTipoControlOperacion)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                return this.db.Contrata.Where(x=> x.TipoControlOperacion.Any(y=> y.ID == idTipoControlOperacion));
            }

            /// <summary>
            /// Gas states, returned as the full deferred set.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.Entities.Estado> GetEstadosGas()
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                return this.db.Estado;
            }

            /// <summary>
            /// Gas intervention results, returned as the full deferred set. They serve as the
            /// values for the resultadosIntervencion filters below.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.Entities.ResultadoIntervencion> GetResultadosIntervencionGas()
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                return this.db.ResultadoIntervencion;
            }

            /// <summary>
            /// Gas teams, returned as the full deferred set. They serve as the values for the teams
            /// filters below.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.Entities.Team> GetTeamsGas()
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                return this.db.Team;
            }

            /// <summary>
            /// Gas operation types, returned as the full deferred set.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.Entities.TipoOperacion> GetTiposOperacionGas()
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                return this.db.TipoOperacion;
            }

            /// <summary>
            /// Distinct operators found in the gas daily report for one date, built from the report
            /// rows rather than from a lookup table.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.Otros.Operario> GetOperariosGas(DateTime fecha)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                // FechaInforme is compared to fecha for exact equality, so the time part of fecha
                // must match the stored value. Rows are grouped by name, team and code, so one
                // operator with two teams that day yields two items. Each Operario gets the team
                // ID as its ID.
                return this.db.InformeDiarioGas.Where(x => x.FechaInforme == fecha)
                    .GroupBy(x => new { x.Operario, x.IdTeam, x.CodigoOperario })
                    .Select(y => new Operario
                    {
                        ID = y.Key.IdTeam,
                        Codigo = y.Key.CodigoOperario,
                        Nombre = y.Key.Operario
                    });
            }

            /// <summary>
            /// Gas report by region for a date, filtered by teams, operation types, intervention
            /// results and operator codes.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.SP.InformeOperacionesCCAA> GetInformeGasOperacionesCCAA(DateTime fecha, int[] teams, int[] tiposOperacion, int[] resultadosIntervencion, string[] operarios)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                // DateTime keeps the time part of fecha, unlike the electricity reports, which
                // send Date.
                var param1 = new SqlParameter("@fecha", SqlDbType.DateTime);
                param1.Value = fecha;
                var param2 = this.GetParameterList(teams, "@teams");
                var param3 = this.GetParameterList(tiposOperacion, "@tiposOperacion");
                var param4 = this.GetParameterList(resultadosIntervencion, "@resultadosIntervencion");
                // Operators are filtered by string values through dbo.ListaString, while the other
                // three lists are integer tables.
                var param5 = this.GetParameterListString(operarios, "@operarios");

                string procName = "spOperacionesGasGetInformeOperacionesCCAA";
                // Results are materialized with ToList, so the connection work finishes before the
                // method returns.
                return this.db.Database.SqlQuery<InformeOperacionesCCAA>("EXEC " + procName + " @fecha, @teams, @tiposOperacion, @resultadosIntervencion, @operarios", param1, param2, param3, param4, param5).ToList();
            }
            /// <summary>
            /// Gas report per team. The estadoFinal flag is sent as a bit alongside the same four
            /// filters used by the regional report.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.SP.InformeOperacionesTeam> GetInformeGasOperacionesTeam(DateTime fecha, Boolean estadoFinal, int[] teams, int[] tiposOperacion, int[] resultadosIntervencion, string[] operarios)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@fecha", SqlDbType.DateTime);
                param1.Value = fecha;
                // A Boolean maps to SqlDbType.Bit, where true becomes 1 and false becomes 0.
                var param2 = new SqlParameter("@estadoFinal", SqlDbType.Bit);
                param2.Value = estadoFinal;
                var param3 = this.GetParameterList(teams, "@teams");
                var param4 = this.GetParameterList(tiposOperacion, "@tiposOperacion");
                var param5 = this.GetParameterList(resultadosIntervencion, "@resultadosIntervencion");
                var param6 = this.GetParameterListString(operarios, "@operarios");

                string procName = "spOperacionesGasGetInformeOperacionesTeam";
                return this.db.Database.SqlQuery<InformeOperacionesTeam>("EXEC " + procName + " @fecha, @estadoFinal, @teams, @tiposOperacion, @resultadosIntervencion, @operarios", param1, param2, param3, param4, param5, param6).ToList();
            }
            public IEnumerable<EntitiesControlOperaciones.Gas.SP.InformePromedioHorasTrabajo> GetInformeGasOperacionesPromedioHorasTrabajo(DateTime fecha)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@fecha", SqlDbType.DateTime);
                param1.Value = fecha;
                
                string procName = "spOperacionesGasGetInformeOperacionesPromedioHorasTrabajo";
                // Placeholders are bound by position, so the fixed argument order is date, flag,
                // then the four lists.
                return this.db.Database.SqlQuery<InformePromedioHorasTrabajo>("EXEC " + procName + " @fecha", param1).ToList();
            }
            /// <summary>
            /// Gas report per operation type, with the same parameters and order as the team
            /// report.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.SP.InformeOperacionesTipoOperacion> GetInformeGasOperacionesTipoOperacion(DateTime fecha, Boolean estadoFinal, int[] teams, int[] tiposOperacion, int[] resultadosIntervencion, string[] operarios)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@fecha", SqlDbType.DateTime);
                param1.Value = fecha;
                var param2 = new SqlParameter("@estadoFinal", SqlDbType.Bit);
                param2.Value = estadoFinal;
                var param3 = this.GetParameterList(teams, "@teams");
                var param4 = this.GetParameterList(tiposOperacion, "@tiposOperacion");
                var param5 = this.GetParameterList(resultadosIntervencion, "@resultadosIntervencion");
                var param6 = this.GetParameterListString(operarios, "@operarios");

                string procName = "spOperacionesGasGetInformeOperacionesTipoOperacion";
                return this.db.Database.SqlQuery<InformeOperacionesTipoOperacion>("EXEC " + procName + " @fecha, @estadoFinal, @teams, @tiposOperacion, @resultadosIntervencion, @operarios", param1, param2, param3, param4, param5, param6).ToList();
            }

            /// <summary>
            /// Gas report per operator and operation type, using the same parameter set as the team
            /// report.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.SP.InformeOperacionesOperarioTipoOperacion> GetInformeGasOperacionesOperarioTipoOperacion(DateTime fecha, Boolean estadoFinal, int[] teams, int[] tiposOperacion, int[] resultadosIntervencion, string[] operarios)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@fecha", SqlDbType.DateTime);
                param1.Value = fecha;
                var param2 = new SqlParameter("@estadoFinal", SqlDbType.Bit);
                param2.Value = estadoFinal;
                var param3 = this.GetParameterList(teams, "@teams");
                var param4 = this.GetParameterList(tiposOperacion, "@tiposOperacion");
                var param5 = this.GetParameterList(resultadosIntervencion, "@resultadosIntervencion");
                var param6 = this.GetParameterListString(operarios, "@operarios");

                string procName = "spOperacionesGasGetInformeOperacionesOperarioTipoOperacion";
                return this.db.Database.SqlQuery<InformeOperacionesOperarioTipoOperacion>("EXEC " + procName + " @fecha, @estadoFinal, @teams, @tiposOperacion, @resultadosIntervencion, @operarios", param1, param2, param3, param4, param5, param6).ToList();
            }

            /// <summary>
            /// Gas report per operator, built on the same six parameters as the other gas reports.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.SP.InformeOperacionesOperario> GetInformeGasOperacionesOperario(DateTime fecha, Boolean estadoFinal, int[] teams, int[] tiposOperacion, int[] resultadosIntervencion, string[] operarios)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@fecha", SqlDbType.DateTime);
                param1.Value = fecha;
                var param2 = new SqlParameter("@estadoFinal", SqlDbType.Bit);
                param2.Value = estadoFinal;
                var param3 = this.GetParameterList(teams, "@teams");
                var param4 = this.GetParameterList(tiposOperacion, "@tiposOperacion");
                var param5 = this.GetParameterList(resultadosIntervencion, "@resultadosIntervencion");
                var param6 = this.GetParameterListString(operarios, "@operarios");

                // The procedure run here is
                // spOperacionesGasGetInformeOperacionesResultadosOperario, so a search by method
                // name will not find it.
                string procName = "spOperacionesGasGetInformeOperacionesResultadosOperario";
                return this.db.Database.SqlQuery<InformeOperacionesOperario>("EXEC " + procName + " @fecha, @estadoFinal, @teams, @tiposOperacion, @resultadosIntervencion, @operarios", param1, param2, param3, param4, param5, param6).ToList();
            }

            /// <summary>
            /// Unsuccessful gas operations grouped by team, using the same six parameters.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.SP.InformeOperacionesSinExitoTeam> GetInformeGasOperacionesOperacionesSinExitoTeam(DateTime fecha, Boolean estadoFinal, int[] teams, int[] tiposOperacion, int[] resultadosIntervencion, string[] operarios)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@fecha", SqlDbType.DateTime);
                param1.Value = fecha;
                var param2 = new SqlParameter("@estadoFinal", SqlDbType.Bit);
                param2.Value = estadoFinal;
                var param3 = this.GetParameterList(teams, "@teams");
                var param4 = this.GetParameterList(tiposOperacion, "@tiposOperacion");
                var param5 = this.GetParameterList(resultadosIntervencion, "@resultadosIntervencion");
                var param6 = this.GetParameterListString(operarios, "@operarios");

                string procName = "spOperacionesGasGetInformeOperacionesSinExitoTeam";
                return this.db.Database.SqlQuery<InformeOperacionesSinExitoTeam>("EXEC " + procName + " @fecha, @estadoFinal, @teams, @tiposOperacion, @resultadosIntervencion, @operarios", param1, param2, param3, param4, param5, param6).ToList();
            }

            /// <summary>
            /// Unsuccessful gas operations grouped by operation type, using the same six
            /// parameters.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.SP.InformeOperacionesSinExitoTipoOperacion> GetInformeGasOperacionesOperacionesSinExitoTipoOperacion(DateTime fecha, Boolean estadoFinal, int[] teams, int[] tiposOperacion, int[] resultadosIntervencion, string[] operarios)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@fecha", SqlDbType.DateTime);
                param1.Value = fecha;
                var param2 = new SqlParameter("@estadoFinal", SqlDbType.Bit);
                param2.Value = estadoFinal;
                var param3 = this.GetParameterList(teams, "@teams");
                var param4 = this.GetParameterList(tiposOperacion, "@tiposOperacion");
                var param5 = this.GetParameterList(resultadosIntervencion, "@resultadosIntervencion");
                var param6 = this.GetParameterListString(operarios, "@operarios");

                string procName = "spOperacionesGasGetInformeOperacionesSinExitoTipoOperacion";
                return this.db.Database.SqlQuery<InformeOperacionesSinExitoTipoOperacion>("EXEC " + procName + " @fecha, @estadoFinal, @teams, @tiposOperacion, @resultadosIntervencion, @operarios", param1, param2, param3, param4, param5, param6).ToList();
            }

            /// <summary>
            /// Operator timings for a gas date, using the same six parameters as the other gas
            /// reports.
            /// </summary>
            public IEnumerable<EntitiesControlOperaciones.Gas.SP.InformeOperacionesTiemposOperario> GetInformeGasOperacionesTiemposOperario(DateTime fecha, Boolean estadoFinal, int[] teams, int[] tiposOperacion, int[] resultadosIntervencion, string[] operarios)
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                var param1 = new SqlParameter("@fecha", SqlDbType.DateTime);
                param1.Value = fecha;
                var param2 = new SqlParameter("@estadoFinal", SqlDbType.Bit);
                param2.Value = estadoFinal;
                var param3 = this.GetParameterList(teams, "@teams");
                var param4 = this.GetParameterList(tiposOperacion, "@tiposOperacion");
                var param5 = this.GetParameterList(resultadosIntervencion, "@resultadosIntervencion");
                var param6 = this.GetParameterListString(operarios, "@operarios");

                string procName = "spOperacionesGasGetInformeOperacionesTiemposOperario";
                return this.db.Database.SqlQuery<InformeOperacionesTiemposOperario>("EXEC " + procName + " @fecha, @estadoFinal, @teams, @tiposOperacion, @resultadosIntervencion, @operarios", param1, param2, param3, param4, param5, param6).ToList();
            }

            /// <summary>
            /// Years available for electricity reports, read from a procedure with no parameters.
            /// </summary>
            public IEnumerable<int> GetAñosInformeElectricidad()
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                string procName = "spOperacionesElectridadGetAños";
                // SqlQuery<int> reads the first column of each row as an int, so the procedure
                // must return exactly one integer column.
                return this.db.Database.SqlQuery<int>("EXEC " + procName).ToList();
            }

            /// <summary>
            /// Distinct week numbers across every row of the weekly electricity table, with no year
            /// filter. For example, week 12 of two different years appears only once.
            /// </summary>
            public IEnumerable<int> GetSemanasConOperacionesElectricidad()
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                // Deferred query: Distinct runs in SQL when the result is enumerated, which must
                // happen while the context is alive.
                return this.db.InformeSemanalElectricidad.Select(x => x.NumeroSemana).Distinct();
            }

            /// <summary>
            /// Saves pending changes on the shared context. With automatic change detection off,
            /// only entries whose state was set explicitly, such as ones added through a DbSet, are
            /// written.
            /// </summary>
            public void SaveChanges()
            {
                if (this.db == null)
                    this.db = new OperacionesContext();

                // Any error raised while saving propagates to the caller, and the context keeps
                // its pending entries.
                this.db.SaveChanges();
            }
    }
}
