/*
 * Wraps one CommonContext with change detection, lazy loading and proxies switched off, and
 * exposes reads and writes for events, notifications and maps. Each Get method returns the
 * context's set itself, not a list, so the query runs on enumeration and must finish before
 * Dispose. Each Add, Edit and Delete method saves at once with SaveChanges. Every method reopens
 * the context if Dispose has cleared it, so the object can still be used after disposal.
 */
using Domain.Context;
using EntitiesCommon.Entities;
using System;
using System.Collections.Generic;

namespace Domain.DAL
{
    /// <summary>
    /// Data access for events, notifications and maps, with one shared CommonContext for the
    /// object's lifetime. Dispose releases it; a later call opens a new one.
    /// </summary>
    public class DMCommon : IDisposable
    {
        CommonContext db { get; set; }
        public DMCommon()
        {
            db = new CommonContext();
            // With auto-detect off, SaveChanges does not notice property edits on its own, which
            // is why the Edit methods set the entity state to Modified explicitly.
            db.Configuration.AutoDetectChangesEnabled = false;
            db.Configuration.LazyLoadingEnabled = false;
            db.Configuration.ProxyCreationEnabled = false;
        }

        public void Dispose()
        {
            if (db != null) db.Dispose();
            db = null;
        }

        #region Eventos
        public IEnumerable<Evento> GetEventos()
        {
            if (db == null) db = new CommonContext();
            return db.Aviso;
        }

        public void AddEvento(Evento evento)
        {
            if (db == null) db = new CommonContext();
            db.Aviso.Add(evento);
            db.SaveChanges();
        }

        public void EditEvento(Evento evento)
        {
            if (db == null) db = new CommonContext();
            // Find returns an entity already tracked by this context or loads it from the
            // database; an unknown ID gives null, and the next line then throws
            // NullReferenceException.
            Evento m = db.Aviso.Find(evento.ID);
            m.Descripcion = evento.Descripcion;
            m.Fecha = evento.Fecha;
            // Marking the whole entry Modified flags every mapped column, so the UPDATE writes all
            // of them, not just the two copied values.
            db.Entry(m).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
        }

        public void DeleteEvento(Evento evento)
        {
            if (db == null) db = new CommonContext();
            // Remove needs an entity tracked by this context, such as one enumerated from
            // GetEventos on the same instance; passing a detached object makes it throw.
            db.Aviso.Remove(evento);
            db.SaveChanges();
        }
        #endregion

        #region Notificaciones
        public IEnumerable<Notificacion> GetNotificaciones()
        {
            if (db == null) db = new CommonContext();
            return db.Notificacion;
        }

        public IEnumerable<TipoNotificacion> GetTiposNotificacion()
        {
            if (db == null) db = new CommonContext();
            return db.TipoNotificacion;
        }

        public void AddNotificacion(Notificacion notificacion)
        {
            if (db == null) db = new CommonContext();
            db.Notificacion.Add(notificacion);
            db.SaveChanges();
        }

        public void EditNotificacion(Notificacion notificacion)
        {
            if (db == null) db = new CommonContext();
            Notificacion m = db.Notificacion.Find(notificacion.ID);
            m.Descripcion = notificacion.Descripcion;
            m.IdTipoNotificacion = notificacion.IdTipoNotificacion;
            // Change detection is off: detect the new type here, or a loaded old type stays attached
            // and the save fails after its commit.
            db.ChangeTracker.DetectChanges();
            db.Entry(m).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
        }

        public void DeleteNotificacion(Notificacion notificacion)
        {
            if (db == null) db = new CommonContext();
            db.Notificacion.Remove(notificacion);
            db.SaveChanges();
        }
        #endregion

        #region Mapas
        public IEnumerable<Mapa> GetMapas()
        {
            if (db == null) db = new CommonContext();
            return db.Mapa;
        }
        #endregion
    }
}
