/*
 * Entity Framework context for the operations data, which reads its connection from the configured
 * connection string named DataModel. It exposes one set per entity. In OnModelCreating it states
 * relationships explicitly: required links from daily electricity reports with cascade delete off,
 * optional links from weekly electricity reports, three many-to-many join tables in the
 * operaciones schema, and a fixed-length code column. Sets with no rules here, such as the gas
 * daily report, Team and Estado, are mapped by convention only.
 */
namespace EntitiesControlOperaciones.Entities
{
    using EntitiesControlOperaciones.Electricidad.Entities;
    using EntitiesControlOperaciones.Gas.Entities;
    using EntitiesControlOperaciones.Common;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;


    public class OperacionesContext : DbContext
    {
        public OperacionesContext()
            : base("name=DataModel")
        {
        }

        public virtual DbSet<Centro> Centro { get; set; }
        public virtual DbSet<CodigoOS> CodigoOS { get; set; }
        public virtual DbSet<Contrata> Contrata { get; set; }
        public virtual DbSet<GrupoOS> GrupoOS { get; set; }
        public virtual DbSet<TipoOS> TipoOS { get; set; }
        public virtual DbSet<TipoControlOperacion> TipoControlOperacion { get; set; }
        public virtual DbSet<EstadoOS> EstadoOS { get; set; }
        public virtual DbSet<InformeDiarioElectricidad> InformeDiarioElectricidad { get; set; }
        public virtual DbSet<InformeSemanalElectricidad> InformeSemanalElectricidad { get; set; }
        public virtual DbSet<Estado> Estado { get; set; }
        public virtual DbSet<MotivoFracaso> MotivoFracaso { get; set; }
        public virtual DbSet<ResultadoIntervencion> ResultadoIntervencion { get; set; }
        public virtual DbSet<Team> Team { get; set; }
        public virtual DbSet<TipoOperacion> TipoOperacion { get; set; }
        public virtual DbSet<InformeDiarioGas> InformeDiarioGas { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Each daily electricity report needs a Centro through IdCentro. With cascade off, the
            // database refuses to delete a Centro that daily reports still reference, rather than
            // removing those reports. Contrata, TipoOS and EstadoOS follow the same rule below.
            modelBuilder.Entity<Centro>()
                .HasMany(e => e.InformeDiarioElectricidad)
                .WithRequired(e => e.Centro)
                .HasForeignKey(e => e.IdCentro)
                .WillCascadeOnDelete(false);

            // Weekly reports carry IdCentro as an optional key, so a weekly report may exist with
            // no centre. Contrata, TipoOS and EstadoOS follow the same pattern below.
            modelBuilder.Entity<Centro>()
                .HasMany(e => e.InformeSemanalElectricidad)
                .WithOptional(e => e.Centro)
                .HasForeignKey(e => e.IdCentro);

            modelBuilder.Entity<Contrata>()
                .HasMany(e => e.InformeDiarioElectricidad)
                .WithRequired(e => e.Contrata)
                .HasForeignKey(e => e.IdContrata)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Contrata>()
                .HasMany(e => e.InformeSemanalElectricidad)
                .WithOptional(e => e.Contrata)
                .HasForeignKey(e => e.IdContrata);

            modelBuilder.Entity<GrupoOS>()
                .HasMany(e => e.CodigoOS)
                .WithRequired(e => e.GrupoOS)
                .HasForeignKey(e => e.IdGrupoOS)
                .WillCascadeOnDelete(false);

            // The join table operaciones.TipoControlOperacionGrupoOS holds key pairs only. For
            // example, a row with IdGrupoOS 3 and IdTipoControlOperacion 5 links group 3 to
            // control type 5, and it is written when either side's collection changes and is
            // saved.
            modelBuilder.Entity<GrupoOS>()
                .HasMany(e => e.TipoControlOperacion)
                .WithMany(e => e.GrupoOS)
                .Map(m => m.ToTable("TipoControlOperacionGrupoOS", "operaciones").MapLeftKey("IdGrupoOS").MapRightKey("IdTipoControlOperacion"));

            modelBuilder.Entity<TipoOS>()
                .HasMany(e => e.InformeDiarioElectricidad)
                .WithRequired(e => e.TipoOS)
                .HasForeignKey(e => e.IdTipoOS)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<TipoOS>()
                .HasMany(e => e.InformeSemanalElectricidad)
                .WithOptional(e => e.TipoOS)
                .HasForeignKey(e => e.IdTipoOS);

            // Here TipoControlOperacion is the left side, so IdTipoControlOperacion is the left
            // key, the reverse of the GrupoOS mapping above.
            modelBuilder.Entity<TipoControlOperacion>()
                .HasMany(e => e.TipoOS)
                .WithMany(e => e.TipoControlOperacion)
                .Map(m => m.ToTable("TipoControlOperacionTipoOS", "operaciones").MapLeftKey("IdTipoControlOperacion").MapRightKey("IdTipoOS"));

            modelBuilder.Entity<EstadoOS>()
                .HasMany(e => e.InformeDiarioElectricidad)
                .WithRequired(e => e.EstadoOS)
                .HasForeignKey(e => e.IdEstadoOS)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<EstadoOS>()
                .HasMany(e => e.InformeSemanalElectricidad)
                .WithOptional(e => e.EstadoOS)
                .HasForeignKey(e => e.IdEstadoOS);

            modelBuilder.Entity<Contrata>()
                .HasMany(e => e.TipoControlOperacion)
                .WithMany(e => e.Contrata)
                .Map(m => m.ToTable("TipoControlOperacionContrata", "operaciones").MapLeftKey("IdContrata").MapRightKey("IdTipoControlOperacion"));

            // Maps Codigo to a fixed-length column type, so stored values are padded to the full
            // column width.
            modelBuilder.Entity<MotivoFracaso>()
                .Property(e => e.Codigo)
                .IsFixedLength();
        }
    }
}
