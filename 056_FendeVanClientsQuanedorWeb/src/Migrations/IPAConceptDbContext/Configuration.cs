/*
 * Configures Entity Framework migrations for the concept database context; the seed step adds no
 * data.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAConceptDbContext
{
    using System.Data.Entity.Migrations;

    public sealed class Configuration : DbMigrationsConfiguration<FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IPAConceptDbContext>
    {
        public Configuration()
        {
            // Keeps this context's migration classes in their own folder, apart from the snapshot
            // context's.
            MigrationsDirectory = @"Migrations\IPAConceptDbContext";
        }

        protected override void Seed(FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IPAConceptDbContext context)
        {
        }
    }
}
