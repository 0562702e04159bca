/*
 * Places migrations scaffolded for IPAConceptDbContext in their own Migrations subfolder, apart
 * from other contexts; Seed adds no data after a migration run.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAConceptDbContext
{
    using System.Data.Entity.Migrations;
    using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

    public sealed class Configuration : DbMigrationsConfiguration<IPAConceptDbContext>
    {
        public Configuration()
        {
            MigrationsDirectory = @"Migrations\IPAConceptDbContext";
        }

        protected override void Seed(IPAConceptDbContext context)
        {
        }
    }
}
