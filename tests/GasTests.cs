/*
 * Tests the gas reports of DMOperaciones over rows written straight into the daily gas table. The
 * constructor clears the database, adds teams, states, results, failure reasons and operation
 * types with fixed ids, marks state 1 as final and inserts six operations, five on Dia and one on
 * the next day. Each report is turned by Filas into pipe-joined strings, so a whole expected row
 * is one literal. The percentages expected below follow from these rows: for example, team A has
 * three operations on Dia, two in the final state, which gives 66.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Domain.DAL;
    using EntitiesControlOperaciones.Entities;
    using EntitiesControlOperaciones.Gas.Entities;
    using Xunit;

    /// <summary>
    /// Five operations of 2026-04-01 (and one of the next day) over two teams, three operators, two operation
    /// types, a final and an open state, three results and failure reasons 00 and 03.
    /// </summary>
    public class GasTests
    {
        private static readonly DateTime Dia = new DateTime(2026, 4, 1);
        /// <summary>
        /// Every team, type and result id added here, and every operator code, so these lists keep
        /// all rows.
        /// </summary>
        private static readonly int[] Todos = { 1, 2, 3 };
        private static readonly string[] Operarios = { "OP1", "OP2", "OP3" };
        private readonly DMOperaciones dm = new DMOperaciones();

        public GasTests()
        {
            Database.Clear();
            using (var db = new OperacionesContext())
            {
                db.Team.Add(new Team { ID = 1, Nombre = "Equipo A" });
                db.Team.Add(new Team { ID = 2, Nombre = "Equipo B" });
                db.Estado.Add(new Estado { ID = 1, Nombre = "Cerrada" });
                db.Estado.Add(new Estado { ID = 2, Nombre = "Abierta" });
                db.ResultadoIntervencion.Add(new ResultadoIntervencion { ID = 1, Nombre = "Realizada" });
                db.ResultadoIntervencion.Add(new ResultadoIntervencion { ID = 2, Nombre = "No realizada" });
                db.ResultadoIntervencion.Add(new ResultadoIntervencion { ID = 3, Nombre = "Pendiente" });
                db.MotivoFracaso.Add(new MotivoFracaso { ID = 1, Codigo = "00", Nombre = "Ausente", Descripcion = "Cliente ausente" });
                db.MotivoFracaso.Add(new MotivoFracaso { ID = 2, Codigo = "03", Nombre = "Acceso", Descripcion = "Sin acceso" });
                db.TipoOperacion.Add(new TipoOperacion { ID = 1, Codigo = 10, Nombre = "Inspeccion", Limite = 1 });
                db.TipoOperacion.Add(new TipoOperacion { ID = 2, Codigo = 20, Nombre = "Reparacion", Limite = 2 });
                db.SaveChanges();
                // State 1 is marked final with SQL after the save; operations in state 1 count as
                // finished and those in state 2 as open.
                db.Database.ExecuteSqlCommand(@"UPDATE ""operacionesGas"".""Estado"" SET ""Final"" = true WHERE ""ID"" = @p0", 1);
                // The ::time casts turn the strings given for start and end into time values;
                // DBNull leaves the failure reason or the times empty.
                const string insert = @"INSERT INTO ""operacionesGas"".""InformeDiarioGas"" (""FechaInforme"", ""IdTeam"", ""Comunidad"", ""CodigoOperario"", ""Operario"",
                    ""IdTipoOperacion"", ""IdEstado"", ""IdResultadoIntervencion"", ""IdMotivoFracaso"", ""HoraInicio"", ""HoraFin"")
                    VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9::time, @p10::time)";
                // Team A on Dia: OP1 with results 1 and 2 and OP2 with result 3 (open state, no
                // times); team B: OP3 with results 2 and 1; the last row is on the next day and is
                // left out of Dia's reports.
                db.Database.ExecuteSqlCommand(insert, Dia, 1, "Madrid", "OP1", "Ana", 1, 1, 1, DBNull.Value, "08:00", "10:00");
                db.Database.ExecuteSqlCommand(insert, Dia, 1, "Madrid", "OP1", "Ana", 1, 1, 2, 1, "09:00", "10:00");
                db.Database.ExecuteSqlCommand(insert, Dia, 1, "Madrid", "OP2", "Luis", 2, 2, 3, DBNull.Value, DBNull.Value, DBNull.Value);
                db.Database.ExecuteSqlCommand(insert, Dia, 2, "Galicia", "OP3", "Eva", 2, 1, 2, 2, "10:00", "14:00");
                db.Database.ExecuteSqlCommand(insert, Dia, 2, "Galicia", "OP3", "Eva", 1, 1, 1, DBNull.Value, "12:00", "13:00");
                db.Database.ExecuteSqlCommand(insert, Dia.AddDays(1), 1, "Madrid", "OP1", "Ana", 1, 1, 1, DBNull.Value, "08:00", "09:00");
            }
        }

        /// <summary>
        /// Each row as its values in declaration order, separated by "|".
        /// </summary>
        private static IEnumerable<string> Filas<T>(IEnumerable<T> filas)
        {
            // string.Join writes a null property as an empty string, which is why a null
            // percentage ends a row with a bare "|".
            return filas.Select(f => string.Join("|", typeof(T).GetProperties().Select(p => p.GetValue(f))));
        }

        [Fact]
        public void FinishedAndPendingPerTeamAndRegion()
        {
            // Team A has 2 of its 3 operations in the final state and 1 open, so 2 * 100 / 3 gives
            // 66 with the fraction dropped; both of team B's operations are final, giving 100.
            Assert.Equal(new[] { "Equipo A|Madrid|2|1|66", "Equipo B|Galicia|2|0|100" }, Filas(this.dm.GetInformeGasOperacionesCCAA(Dia, Todos, Todos, Todos, Operarios)));
        }

        [Fact]
        public void SuccessesFailuresAndOthersPerTeam()
        {
            // Team A's operations carry results 1, 2 and 3, and team B's carry 2 and 1, so only
            // team A has a row of result 3.
            Assert.Equal(new[] { "Equipo A|Madrid|2|1|1|1", "Equipo B|Galicia|2|1|1|0" }, Filas(this.dm.GetInformeGasOperacionesTeam(Dia, false, Todos, Todos, Todos, Operarios)));
        }

        [Fact]
        public void SuccessPerOperationTypeAndPerOperator()
        {
            // Inspeccion has two results 1 and one result 2, so 2 of 3 gives 66; Reparacion has
            // one result 2 and one result 3, so 0 of 1 gives 0, since result 3 is counted in
            // neither part.
            Assert.Equal(new[] { "Inspeccion|2|1|66", "Reparacion|0|1|0" }, Filas(this.dm.GetInformeGasOperacionesTipoOperacion(Dia, false, Todos, Todos, Todos, Operarios)));
            // OP2's only operation has result 3, so nothing is counted and its percentage is null,
            // shown empty.
            Assert.Equal(new[] { "Ana|1|1|50", "Eva|1|1|50", "Luis|0|0|" }, Filas(this.dm.GetInformeGasOperacionesOperario(Dia, false, Todos, Todos, Todos, Operarios)));
        }

        [Fact]
        public void OperationsPerOperatorTypeAndResult()
        {
            // One row per operator, type code and result, each with one operation; "No realizada"
            // sorts before "Realizada".
            Assert.Equal(new[] { "Ana|10|Inspeccion|No realizada|1", "Ana|10|Inspeccion|Realizada|1", "Eva|10|Inspeccion|Realizada|1", "Eva|20|Reparacion|No realizada|1", "Luis|20|Reparacion|Pendiente|1" },
                Filas(this.dm.GetInformeGasOperacionesOperarioTipoOperacion(Dia, false, Todos, Todos, Todos, Operarios)));
        }

        [Fact]
        public void FailuresSplitOverTheirReasons()
        {
            // Each team has one failed operation: team A's has reason code 00 and fills the first
            // percentage column, and team B's has code 03 and fills the fourth.
            Assert.Equal(new[] { "Equipo A|Madrid|1|100|0|0|0|0|0|0|0", "Equipo B|Galicia|1|0|0|0|100|0|0|0|0" }, Filas(this.dm.GetInformeGasOperacionesOperacionesSinExitoTeam(Dia, false, Todos, Todos, Todos, Operarios)));
            Assert.Equal(new[] { "Inspeccion|1|100|0|0|0|0|0|0|0", "Reparacion|1|0|0|0|100|0|0|0|0" }, Filas(this.dm.GetInformeGasOperacionesOperacionesSinExitoTipoOperacion(Dia, false, Todos, Todos, Todos, Operarios)));
        }

        [Fact]
        public void AverageWorkingTimesPerTeamAndPerOperator()
        {
            // Rows without times are left out: team A averages starts of 08:00 and 09:00 and
            // durations of 2 h and 1 h, giving 08:30 and 01:30; team B's 10:00 to 14:00 and 12:00
            // to 13:00 give 11:00, 13:30 and 02:30.
            Assert.Equal(new[] { "Equipo A|Madrid|08:30:00|10:00:00|01:30", "Equipo B|Galicia|11:00:00|13:30:00|02:30" }, Filas(this.dm.GetInformeGasOperacionesPromedioHorasTrabajo(Dia)));
            Assert.Equal(new[] { "Ana|08:30:00|10:00:00|01:30", "Eva|11:00:00|13:30:00|02:30" }, Filas(this.dm.GetInformeGasOperacionesTiemposOperario(Dia, false, Todos, Todos, Todos, Operarios)));
        }

        [Fact]
        public void FinalStateDayAndListsChooseTheOperations()
        {
            // With the flag true, team A's open operation with result 3 drops out; the added hours
            // do not change which day is read.
            Assert.Equal(new[] { "Equipo A|Madrid|2|1|1|0", "Equipo B|Galicia|2|1|1|0" }, Filas(this.dm.GetInformeGasOperacionesTeam(Dia.AddHours(15), true, Todos, Todos, Todos, Operarios)));
            // The next day holds only team A's single final operation.
            Assert.Equal(new[] { "Equipo A|Madrid|1|0|100" }, Filas(this.dm.GetInformeGasOperacionesCCAA(Dia.AddDays(1), Todos, Todos, Todos, Operarios)));
            // The first id list filters teams, so only team 2 is left.
            Assert.Equal(new[] { "Equipo B|Galicia|2|0|100" }, Filas(this.dm.GetInformeGasOperacionesCCAA(Dia, new[] { 2 }, Todos, Todos, Operarios)));
            // Keeping only OP1 leaves the two operations of team A with results 1 and 2.
            Assert.Equal(new[] { "Equipo A|Madrid|2|1|1|0" }, Filas(this.dm.GetInformeGasOperacionesTeam(Dia, false, Todos, Todos, Todos, new[] { "OP1" })));
            // The second id list filters operation types.
            Assert.Equal(new[] { "Reparacion|0|1|0" }, Filas(this.dm.GetInformeGasOperacionesTipoOperacion(Dia, false, Todos, new[] { 2 }, Todos, Operarios)));
            // An empty third list yields no rows, so an empty filter does not mean "everything".
            Assert.Empty(this.dm.GetInformeGasOperacionesTeam(Dia, false, Todos, Todos, new int[0], Operarios));
        }
    }
}
