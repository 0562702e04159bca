/*
 * Configures Entity Framework migrations for the snapshot database context, pointing scaffolded
 * migrations at their own folder and seeding nothing.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;

    public sealed class Configuration : DbMigrationsConfiguration<Core.Models.DatabaseContext.IPASnapshotDbContext>
    {
        public Configuration()
        {
            // Separate folder keeps these migrations apart from the concept context's migrations.
            MigrationsDirectory = @"Migrations\IPASnapshotDbContext";
        }

        /// <summary>
        /// Runs after migrations apply; empty, so no rows are inserted.
        /// </summary>
        protected override void Seed(IPASnapshotDbContext context)
        {
        }
    }
}
