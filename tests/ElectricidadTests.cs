namespace Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using Domain.DAL;
    using EntitiesControlOperaciones.Common;
    using EntitiesControlOperaciones.Electricidad.Entities;
    using EntitiesControlOperaciones.Electricidad.SP;
    using EntitiesControlOperaciones.Entities;
    using Xunit;

    /// <summary>
    /// Imports data/diario.csv (report of 2026-03-10) and data/semanal.csv (as weeks 10 and 11 of 2026) over
    /// two groups, three order types, two centres, two contractors and two states, all with ids 1, 2, 3.
    /// </summary>
    public class ElectricidadTests
    {
        private static readonly DateTime Dia = new DateTime(2026, 3, 10);
        /// <summary>
        /// Holds every id the constructor creates for groups, types, centres, contractors and
        /// states, so passing it to a list filter keeps all rows.
        /// </summary>
        private static readonly int[] Todos = { 1, 2, 3 };
        private readonly DMOperaciones dm = new DMOperaciones();

        public ElectricidadTests()
        {
            Database.Clear();
            using (var db = new OperacionesContext())
            {
                db.GrupoOS.Add(new GrupoOS { Nombre = "Medida industrial" });
                db.GrupoOS.Add(new GrupoOS { Nombre = "Altas" });
                // The groups are saved first so that ids 1 and 2, which the order types below name
                // by number, already exist.
                db.SaveChanges();
                // Type 101 is the only type with a day limit (10); type 102 has none, which is why
                // its report row counts no operation over the limit.
                db.TipoOS.Add(new TipoOS { Codigo = 101, Nombre = "Lectura", IdGrupoOS = 1, LimiteDias = 10 });
                db.TipoOS.Add(new TipoOS { Codigo = 102, Nombre = "Revision", IdGrupoOS = 1 });
                db.TipoOS.Add(new TipoOS { Codigo = 201, Nombre = "Alta", IdGrupoOS = 2 });
                db.Centro.Add(new Centro { Codigo = 3, Nombre = "Norte", Descripcion = "Centro Norte" });
                db.Centro.Add(new Centro { Codigo = 4, Nombre = "Sur", Descripcion = "Centro Sur" });
                db.Contrata.Add(new Contrata { Codigo = 7, Nombre = "Montajes" });
                db.Contrata.Add(new Contrata { Codigo = 8, Nombre = "Redes" });
                db.EstadoOS.Add(new EstadoOS { Nombre = "PEND" });
                db.EstadoOS.Add(new EstadoOS { Nombre = "CURSO" });
                db.SaveChanges();
            }
            this.dm.ImportarInformeDiarioElectricidad(Fichero("diario.csv"));
            this.dm.ImportarInformeSemanalElectricidad(10, 2026, Fichero("semanal.csv"));
            // The same file imported as two weeks gives identical rows in each week, so week 10
            // and week 11 counts match in the tests below.
            this.dm.ImportarInformeSemanalElectricidad(11, 2026, Fichero("semanal.csv"));
        }

        /// <summary>
        /// The database reads the file itself, so it gets a copy where it may read.
        /// </summary>
        private static string Fichero(string nombre)
        {
            string copia = Path.Combine(Path.GetTempPath(), "controloperaciones-" + nombre);
            // Overwrites any earlier copy, so each import in a run reads the current data file
            // from the same temporary path.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", nombre), copia, true);
            return copia;
        }

        private static string Rangos(InformeProcesado r)
        {
            // Joins the eight band counts with spaces so a whole band set is compared in one
            // assert.
            return string.Join(" ", r.Rango0, r.Rango1, r.Rango2, r.Rango3, r.Rango4, r.Rango5, r.Rango6, r.Rango7);
        }

        [Fact]
        public void ImportsLoadTheFilesAndReimportReplaces()
        {
            using (var db = new OperacionesContext())
            {
                // Six daily rows, ordered by order number; the weekly table holds four rows per
                // imported week, so two weeks give 8.
                Assert.Equal(new[] { "ES0001", "ES0002", "ES0003", "ES0004", "ES0005", "ES0006" }, db.InformeDiarioElectricidad.OrderBy(x => x.OS).Select(x => x.CUPS));
                Assert.Equal(8, db.InformeSemanalElectricidad.Count());
                Assert.Equal(4, db.InformeSemanalElectricidad.Count(x => x.NumeroSemana == 11 && x.Año == 2026));
            }
            // Importing the same daily file and week 10 again leaves the counts at 6 and 8, so a
            // re-import replaces that report's rows instead of adding to them.
            this.dm.ImportarInformeDiarioElectricidad(Fichero("diario.csv"));
            this.dm.ImportarInformeSemanalElectricidad(10, 2026, Fichero("semanal.csv"));
            using (var db = new OperacionesContext())
            {
                Assert.Equal(6, db.InformeDiarioElectricidad.Count());
                Assert.Equal(8, db.InformeSemanalElectricidad.Count());
            }
            // Only 2026 was imported, so the list of years holds that one value.
            Assert.Equal(new[] { 2026 }, this.dm.GetAñosInformeElectricidad());
        }

        [Fact]
        public void DailyReportCountsAgeBandsAndLimitPerTypeCentreAndContractor()
        {
            var filas = this.dm.GetInformeDiarioElectricidad(Dia, 1, Todos, Todos, Todos, Todos).ToList();
            // Rows come out one per type, centre code and contractor code, in this order.
            Assert.Equal(new[] { "101 3 7", "101 4 8", "102 3 7" }, filas.Select(r => $"{r.TipoOS} {r.CodigoCentro} {r.CodigoContrata}"));
            InformeProcesado r0 = filas[0];
            // The bands hold one, one and one operations, adding up to the Total of 3.
            Assert.Equal("1 1 0 0 0 0 0 1", Rangos(r0));
            // 79 days over 3 operations gives an average of 26 (26.33 with the fraction dropped);
            // one of the three exceeds the 10-day limit of type 101.
            Assert.Equal(new[] { 79, 26, 1, 3 }, new[] { r0.TotalDias, r0.PromedioDias, r0.OperacionesSuperioresLimite, r0.Total });
            // The main report shows the centre's Descripcion, while the detail rows below show its
            // Nombre.
            Assert.Equal("Centro Norte", r0.DescripcionCentro);
            Assert.Equal("Montajes", r0.Contrata);
            Assert.Equal(10m, r0.LimiteDias);
            // The row for type 102 has a single operation and no day limit, so none is counted
            // over the limit.
            Assert.Equal("0 1 0 0 0 0 0 0", Rangos(filas[2]));
            Assert.Equal(0, filas[2].OperacionesSuperioresLimite);

            var detalles = this.dm.GetDetallesInformeDiarioElectricidad(Dia, 1, new[] { 1, 2 }, 1, 1).ToList();
            Assert.Equal(new[] { 1001, 1002, 1003 }, detalles.Select(d => d.OS));
            // Detail rows resolve ids to names: group name, state name, contractor name and the
            // centre's short name.
            Assert.Equal("101 Medida industrial CURSO Montajes Norte", $"{detalles[2].TipoOS} {detalles[2].GrupoOS} {detalles[2].EstadoOS} {detalles[2].Contrata} {detalles[2].Centro}");
        }

        [Fact]
        public void ListFiltersKeepOnlyTheirIds()
        {
            // Keeping only id 1 in the first two lists leaves 2 of the 3 operations in the first
            // row.
            InformeProcesado pendientes = this.dm.GetInformeDiarioElectricidad(Dia, 1, new[] { 1 }, new[] { 1 }, Todos, Todos).First();
            Assert.Equal(2, pendientes.Total);
            // An empty id list yields no rows at all, so an empty filter does not mean
            // "everything".
            Assert.Empty(this.dm.GetInformeDiarioElectricidad(Dia, 1, Todos, Todos, Todos, new int[0]));
            Assert.Single(this.dm.GetInformeDiarioElectricidad(Dia, 1, Todos, Todos, new[] { 2 }, Todos));
            Assert.Single(this.dm.GetDetallesInformeSemanalElectricidad(2026, new[] { 11 }, 1, new[] { 2 }, 1, 1));
        }

        [Fact]
        public void WeeklyReportAndItsDetails()
        {
            var filas = this.dm.GetInformeSemanalElectricidad(2026, 10, 1, Todos, Todos, Todos, Todos).ToList();
            // Week 10 holds only types 101 and 102 at centre 3 and contractor 7.
            Assert.Equal(new[] { "101 3 7", "102 3 7" }, filas.Select(r => $"{r.TipoOS} {r.CodigoCentro} {r.CodigoContrata}"));
            Assert.Equal("1 0 0 0 1 0 0 0", Rangos(filas[0]));
            // 34 days over 2 operations gives the average of 17; one operation exceeds the limit
            // of type 101.
            Assert.Equal(new[] { 34, 17, 1, 2 }, new[] { filas[0].TotalDias, filas[0].PromedioDias, filas[0].OperacionesSuperioresLimite, filas[0].Total });

            var detalles = this.dm.GetDetallesInformeSemanalElectricidad(2026, new[] { 10, 11 }, 1, new[] { 1, 2 }, 1, 1);
            // Both weeks come from the same file, so each holds requests S1 and S2 with the same
            // states, ordered by week and then by request.
            Assert.Equal(new[] { "10 S1 PEND", "10 S2 CURSO", "11 S1 PEND", "11 S2 CURSO" }, detalles.Select(d => $"{d.NumeroSemana} {d.Solicitud} {d.EstadoOS}"));
        }

        [Fact]
        public void IndustrialMeteringReports()
        {
            var porEstado = this.dm.GetInformeSemanalElectricidadMedidasIndustriales(2026, 10, 1, new[] { 1, 2 }, Todos, Todos, Todos).ToList();
            Assert.Equal(new[] { "101 PEND 1", "101 CURSO 1", "102 PEND 1" }, porEstado.Select(r => $"{r.TipoOS} {r.EstadoOS} {r.Total}"));

            var resumen = this.dm.GetInformeElectricidadResumenMedidasIndustriales(2026, 10, new[] { 1, 2 }, Todos, Todos, Todos).ToList();
            // Both imported weeks give the same counts per group, 3 and 1.
            Assert.Equal(new[] { "Medida industrial 3 3 3", "Altas 1 1 1" }, resumen.Select(r => $"{r.GrupoOS} {r.Semana10} {r.Semana11} {r.SemanaActualPendientes}"));
            // No week 9 was imported, so that column is null rather than 0.
            Assert.Null(resumen[0].Semana9);

            InformeMedidaIndustrialCampaña campaña = this.dm.GetInformeSemanalElectricidadMedidasIndustrialesCampaña(2026, 10, Todos, Todos, Todos).First();
            Assert.Equal("Norte Montajes 101 2 2", $"{campaña.Centro} {campaña.Contrata} {campaña.TipoOS} {campaña.Semana10} {campaña.Semana11}");
            // Week 12 was not imported either, so its column is null.
            Assert.Null(campaña.Semana12);
            Assert.Equal(new[] { 2, 2, 1, 1 }, new[] { campaña.TotalAR, campaña.PendientesOT, campaña.PendientesON, campaña.AcumuladoOA });
            Assert.Equal(2m, campaña.Promedio);
        }
    }
}
