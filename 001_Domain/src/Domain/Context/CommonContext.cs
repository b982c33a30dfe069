/*
 * Entity Framework context that reads its connection from the "DataModel" connection string,
 * exposes four entity sets and maps notification types to their notifications.
 */
namespace Domain.Context
{
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using EntitiesCommon.Entities;

    public class CommonContext : DbContext
    {
        public CommonContext()
            : base("name=DataModel")
        {
        }
    
        public virtual DbSet<Notificacion> Notificacion { get; set; }
        public virtual DbSet<TipoNotificacion> TipoNotificacion { get; set; }
        /// <summary>
        /// Rows of the Evento entity are queried through the property named Aviso.
        /// </summary>
        public virtual DbSet<Evento> Aviso { get; set; }
        public virtual DbSet<Mapa> Mapa { get; set; }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Maps Color to a fixed-length column, such as char rather than varchar.
            modelBuilder.Entity<TipoNotificacion>()
                .Property(e => e.Color)
                .IsFixedLength();
    
            // Each Notificacion must have a TipoNotificacion through IdTipoNotificacion; with
            // cascade off, deleting a type that notifications still reference fails instead of
            // deleting them.
            modelBuilder.Entity<TipoNotificacion>()
                .HasMany(e => e.Notificacion)
                .WithRequired(e => e.TipoNotificacion)
                .HasForeignKey(e => e.IdTipoNotificacion)
                .WillCascadeOnDelete(false);
        }
    }
}
