/*
 * Exercises DMCommon's add, list, edit and delete calls for events and notifications, along with
 * notification types, maps and Mapa's geocoding address; CommonContext is used directly to seed
 * rows and to try deletes. The constructor calls Database.Clear before every test because xUnit
 * builds a new instance for each fact, and the Single and Empty checks depend on that fresh start.
 * Reads go through a new DMCommon so that they see what was saved, not what one instance still
 * holds.
 */
namespace Tests
{
    using System;
    using System.Data.Entity.Infrastructure;
    using System.Linq;
    using Domain.Context;
    using Domain.DAL;
    using EntitiesCommon.Entities;
    using Xunit;

    public class CommonTests
    {
        public CommonTests()
        {
            Database.Clear();
        }

        [Fact]
        public void GeoCodeAdressJoinsStreetNumberTownAndProvince()
        {
            var mapa = new Mapa { CALLE = "Mayor", NUMERO = 12, MUNICIPIO = "Girona", PROVINCIA = "Girona" };
            Assert.Equal("Mayor, 12, Girona, Girona", mapa.GeoCodeAdress);
            // When town and province are missing, their separators stay, so the address ends in ",
            // , " and is not shortened.
            Assert.Equal("Mayor, 12, , ", new Mapa { CALLE = "Mayor", NUMERO = 12 }.GeoCodeAdress);
        }

        [Fact]
        public void EventsAreAddedListedEditedAndDeleted()
        {
            var dm = new DMCommon();
            dm.AddEvento(new Evento { Descripcion = "Corte", Fecha = new DateTime(2026, 3, 2, 8, 30, 0) });

            Evento added = dm.GetEventos().Single();
            Assert.Equal("Corte", added.Descripcion);
            Assert.Equal(new DateTime(2026, 3, 2, 8, 30, 0), added.Fecha);

            dm.EditEvento(new Evento { ID = added.ID, Descripcion = "Corte programado", Fecha = new DateTime(2026, 3, 3) });
            // A new DMCommon reads the row back from the database, so the check sees the saved
            // edit and not an entity dm may still track.
            Evento edited = new DMCommon().GetEventos().Single();
            Assert.Equal("Corte programado", edited.Descripcion);
            Assert.Equal(new DateTime(2026, 3, 3), edited.Fecha);

            dm.DeleteEvento(dm.GetEventos().Single());
            Assert.Empty(new DMCommon().GetEventos());

            // Dispose releases the context: a set it returned no longer runs, a new call opens another.
            var eventos = dm.GetEventos();
            dm.Dispose();
            // GetEventos returns a query that runs only when it is enumerated, so calling ToList
            // after Dispose throws.
            Assert.Throws<InvalidOperationException>(() => eventos.ToList());
            Assert.Empty(dm.GetEventos());
        }

        [Fact]
        public void NotificationsNeedATypeThatCannotBeDeletedWhileUsed()
        {
            using (var db = new CommonContext())
            {
                db.TipoNotificacion.Add(new TipoNotificacion { ID = 1, Tipo = "Aviso", Color = "red" });
                db.TipoNotificacion.Add(new TipoNotificacion { ID = 2, Tipo = "Info", Color = "blue" });
                db.SaveChanges();
            }
            var dm = new DMCommon();
            Assert.Equal(new[] { "Aviso", "Info" }, dm.GetTiposNotificacion().OrderBy(t => t.ID).Select(t => t.Tipo));
            // Color comes back padded with spaces to 50 characters, so "red" returns as "red"
            // followed by 47 spaces.
            Assert.Equal("red".PadRight(50), dm.GetTiposNotificacion().First(t => t.ID == 1).Color);

            dm.AddNotificacion(new Notificacion { Descripcion = "Revisar", IdTipoNotificacion = 1 });
            // Type 9 was never seeded, so the save fails with DbUpdateException; running it on a
            // separate DMCommon keeps the rejected notification out of dm.
            Assert.Throws<DbUpdateException>(() => new DMCommon().AddNotificacion(new Notificacion { Descripcion = "Sin tipo", IdTipoNotificacion = 9 }));
            Notificacion added = dm.GetNotificaciones().Single();
            dm.EditNotificacion(new Notificacion { ID = added.ID, Descripcion = "Revisado", IdTipoNotificacion = 2 });
            Notificacion edited = new DMCommon().GetNotificaciones().Single();
            Assert.Equal("Revisado", edited.Descripcion);
            Assert.Equal(2, edited.IdTipoNotificacion);

            using (var db = new CommonContext())
            {
                db.TipoNotificacion.Remove(db.TipoNotificacion.Find(2));
                // The edited notification now uses type 2, so removing that type is refused when
                // the change is saved.
                Assert.Throws<DbUpdateException>(() => db.SaveChanges());
            }

            dm = new DMCommon();
            dm.DeleteNotificacion(dm.GetNotificaciones().Single());
            Assert.Empty(new DMCommon().GetNotificaciones());
        }

        [Fact]
        public void MapsComeWithTheirGeocodingAddress()
        {
            using (var db = new CommonContext())
            {
                db.Mapa.Add(new Mapa { CUPS = "ES0021", CALLE = "Gran Via", NUMERO = 7, MUNICIPIO = "Madrid", PROVINCIA = "Madrid", F_SIT_SUM = new DateTime(2025, 1, 5) });
                db.SaveChanges();
            }
            Mapa mapa = new DMCommon().GetMapas().Single();
            Assert.Equal("ES0021", mapa.CUPS);
            Assert.Equal(new DateTime(2025, 1, 5), mapa.F_SIT_SUM);
            Assert.Equal("Gran Via, 7, Madrid, Madrid", mapa.GeoCodeAdress);
        }
    }
}
