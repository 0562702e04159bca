/*
 * An Entity Framework 6 context for three concept tables in the Concept schema. Because the
 * initializer is null, Entity Framework never creates the database or checks it against this
 * model. The table names given in OnModelCreating must therefore match tables that already exist.
 */
namespace FendeVan.Clients.Quanedor.Core.Models.DatabaseContext
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using VALVIVIO.IPA.Service.Core.Models.Models;

    public class IPAConceptDbContext : DbContext, IIPAConceptDbContext
    {
        public IPAConceptDbContext()
        {
            // The migrations alone make and change the catalog, never this context's model.
            Database.SetInitializer<IPAConceptDbContext>(null);
        }

        public IDbSet<IPACoquilleConcept> IPACoquilleConcept { get; set; }
        public IDbSet<IPACoquilleComparaison> IPACoquilleComparaison { get; set; }
        public IDbSet<IPAFichierConcept> IPAFichierConcept { get; set; }

        /// <summary>
        /// Implemented explicitly, so the base Configuration (lazy loading, proxy creation, change
        /// detection) is reached through the interface without adding a second public member.
        /// </summary>
        DbContextConfiguration IIPAConceptDbContext.Configuration => base.Configuration;

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            // ToTable(name, schema) replaces the name Entity Framework would build from the class.
            // A misspelled name fails only when a query runs.
            modelBuilder.Entity<IPACoquilleConcept>().ToTable("IEBT1014_CoquilleConcept", "Concept");
            modelBuilder.Entity<IPACoquilleComparaison>().ToTable("IEBT1015_CoquilleComparaison", "Concept");
            modelBuilder.Entity<IPAFichierConcept>().ToTable("IEBT1016_FichierConcept", "Concept");
        }


    }
}
