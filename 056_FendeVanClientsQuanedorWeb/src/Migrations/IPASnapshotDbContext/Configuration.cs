/*
 * Configures Entity Framework migrations for the snapshot database context; the seed step adds no
 * data.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System.Data.Entity.Migrations;

    public sealed class Configuration : DbMigrationsConfiguration<FendeVan.Clients.Quanedor.Web.Models.DatabaseContext.IPASnapshotDbContext>
    {
        public Configuration()
        {
            // Keeps this context's migration classes in their own folder, apart from the concept
            // context's.
            MigrationsDirectory = @"Migrations\IPASnapshotDbContext";
        }

        protected override void Seed(FendeVan.Clients.Quanedor.Web.Models.DatabaseContext.IPASnapshotDbContext context)
        {
        }
    }
}
