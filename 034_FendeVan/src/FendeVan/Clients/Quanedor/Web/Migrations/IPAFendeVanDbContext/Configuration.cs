using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using System.Data.Entity;
using System.Data.Entity.Migrations;

namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    /// <summary>
    /// Migrations configuration for the IPA database context; migration classes are looked up under
    /// the directory set below.
    /// </summary>
    public sealed class Configuration : DbMigrationsConfiguration<Core.Models.DatabaseContext.IPAFendeVanDbContext>
    {
        public Configuration()
        {
            MigrationsDirectory = @"Migrations\IPAFendeVanDbContext";
            // Timeout in seconds per migration command, so 300 allows five minutes for long script
            // migrations.
            CommandTimeout = 300;
        }

        protected override void Seed(Core.Models.DatabaseContext.IPAFendeVanDbContext context)
        {
        }
    }
}
