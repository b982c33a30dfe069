/*
 * Tests the lookup lists of DMOperaciones, the distinct weeks and operators it reports, and saving
 * an edited entity. The constructor clears the database and adds one electricity and one gas set
 * of lookups, linking groups, order types and contractors to control type 1 or 2 through their
 * TipoControlOperacion collections; the lookups filtered by control type are expected to return
 * only the rows linked to that type. Tests that add rows through dm.db and call dm.SaveChanges
 * read the result back with a new DMOperaciones, so they see what reached the database.
 */
namespace Tests
{
    using System;
    using System.Data.Entity;
    using System.Linq;
    using Domain.DAL;
    using EntitiesControlOperaciones.Common;
    using EntitiesControlOperaciones.Electricidad.Entities;
    using EntitiesControlOperaciones.Entities;
    using EntitiesControlOperaciones.Gas.Entities;
    using Xunit;

    public class OperacionesTests
    {
        public OperacionesTests()
        {
            Database.Clear();
            using (var db = new OperacionesContext())
            {
                var electricidad = new TipoControlOperacion { ID = 1, Nombre = "Electricidad" };
                var gas = new TipoControlOperacion { ID = 2, Nombre = "Gas" };
                var grupo = new GrupoOS { Nombre = "Altas" };
                grupo.TipoControlOperacion.Add(electricidad);
                db.GrupoOS.Add(grupo);
                db.GrupoOS.Add(new GrupoOS { Nombre = "Gas natural", TipoControlOperacion = { gas } });
                // Saving here gives the group its ID, which the order types below read through
                // grupo.ID.
                db.SaveChanges();
                db.TipoOS.Add(new TipoOS { Codigo = 101, Nombre = "Alta nueva", IdGrupoOS = grupo.ID, LimiteDias = 5, TipoControlOperacion = { electricidad } });
                // This type belongs to the same group but is linked only to the gas control type,
                // so GetTiposOS(1) returns only type 101.
                db.TipoOS.Add(new TipoOS { Codigo = 201, Nombre = "Revision gas", IdGrupoOS = grupo.ID, TipoControlOperacion = { gas } });
                db.Contrata.Add(new Contrata { Codigo = 7, Nombre = "Montajes", TipoControlOperacion = { electricidad } });
                db.Contrata.Add(new Contrata { Codigo = 8, Nombre = "Gasnor", TipoControlOperacion = { gas } });
                db.Centro.Add(new Centro { Codigo = 3, Nombre = "Norte" });
                db.EstadoOS.Add(new EstadoOS { Nombre = "PEND" });
                db.Team.Add(new Team { ID = 1, Nombre = "Equipo A" });
                db.Team.Add(new Team { ID = 2, Nombre = "Equipo B" });
                db.Estado.Add(new Estado { ID = 1, Nombre = "Cerrada" });
                db.ResultadoIntervencion.Add(new ResultadoIntervencion { ID = 1, Nombre = "Realizada" });
                db.TipoOperacion.Add(new TipoOperacion { ID = 1, Codigo = 10, Nombre = "Inspeccion", Limite = 2 });
                db.SaveChanges();
            }
        }

        [Fact]
        public void ElectricityLookupsFollowTheControlType()
        {
            var dm = new DMOperaciones();
            Assert.Equal("PEND", dm.GetEstadosOS().Single().Nombre);
            // Only the "Altas" group is linked to control type 1.
            Assert.Equal("Altas", dm.GetGruposOS(1).Single().Nombre);
            TipoOS tipo = dm.GetTiposOS(1).Single();
            Assert.Equal("Alta nueva", tipo.Nombre);
            // Descripcion joins the code and the name with " - ".
            Assert.Equal("101 - Alta nueva", tipo.Descripcion);
            Assert.Equal("Gasnor", dm.GetContratas(2).Single().Nombre);
            Assert.Equal("Norte", dm.GetCentros().Single().Nombre);
            // No row is linked to a control type 3, so the list is empty.
            Assert.Empty(dm.GetTiposOS(3));

            int centro = dm.GetCentros().Single().ID;
            // Week 6 is added twice, so the list of weeks with operations holds each week once.
            foreach (int semana in new[] { 5, 6, 6 })
                dm.db.InformeSemanalElectricidad.Add(new InformeSemanalElectricidad { NumeroSemana = semana, Año = 2026, FechaInforme = new DateTime(2026, 2, 2), IdCentro = centro });
            dm.SaveChanges();
            // A new DMOperaciones reads the saved rows rather than entities held by the first one.
            Assert.Equal(new[] { 5, 6 }, new DMOperaciones().GetSemanasConOperacionesElectricidad().OrderBy(s => s));
        }

        [Fact]
        public void GasLookupsAndTheOperatorsOfADate()
        {
            var dia = new DateTime(2026, 4, 1);
            using (var db = new OperacionesContext())
            {
                db.InformeDiarioGas.Add(new InformeDiarioGas { FechaInforme = dia, IdTeam = 1, CodigoOperario = "OP1", Operario = "Ana" });
                // OP1 appears twice on the date but is listed once; OP3 works only on the next day
                // and is left out.
                db.InformeDiarioGas.Add(new InformeDiarioGas { FechaInforme = dia, IdTeam = 1, CodigoOperario = "OP1", Operario = "Ana" });
                db.InformeDiarioGas.Add(new InformeDiarioGas { FechaInforme = dia, IdTeam = 2, CodigoOperario = "OP2", Operario = "Luis" });
                db.InformeDiarioGas.Add(new InformeDiarioGas { FechaInforme = dia.AddDays(1), IdTeam = 2, CodigoOperario = "OP3", Operario = "Eva" });
                db.SaveChanges();
            }
            var dm = new DMOperaciones();
            Assert.Equal("Cerrada", dm.GetEstadosGas().Single().Nombre);
            Assert.Equal("Realizada", dm.GetResultadosIntervencionGas().Single().Nombre);
            Assert.Equal(new[] { "Equipo A", "Equipo B" }, dm.GetTeamsGas().OrderBy(t => t.ID).Select(t => t.Nombre));
            Assert.Equal("Inspeccion", dm.GetTiposOperacionGas().Single().Nombre);
            var operarios = dm.GetOperariosGas(dia).OrderBy(o => o.Codigo).ToList();
            Assert.Equal(new[] { "OP1", "OP2" }, operarios.Select(o => o.Codigo));
            Assert.Equal(new[] { "Ana", "Luis" }, operarios.Select(o => o.Nombre));
        }

        [Fact]
        public void AnEditMarkedModifiedIsSaved()
        {
            var dm = new DMOperaciones();
            Centro centro = dm.GetCentros().Single();
            centro.Nombre = "Norte 2";
            // Marking the entry Modified makes SaveChanges write the changed name; a new
            // DMOperaciones then reads the stored value.
            dm.db.Entry(centro).State = EntityState.Modified;
            dm.SaveChanges();
            Assert.Equal("Norte 2", new DMOperaciones().GetCentros().Single().Nombre);
        }
    }
}
