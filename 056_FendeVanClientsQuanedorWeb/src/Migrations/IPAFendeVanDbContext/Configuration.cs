/*
 * Sets up Entity Framework code-first migrations for IPAFendeVanDbContext, keeping its migration
 * classes in their own folder; seeding adds no data.
 */
using System.Data.Entity;
using System.Data.Entity.Migrations;

namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using FendeVan.Clients.Quanedor.Web.Models.DatabaseContext;

    public sealed class Configuration : DbMigrationsConfiguration<IPAFendeVanDbContext>
    {
        public Configuration()
        {
            //switching between context 
            this.MigrationsDirectory = "Migrations\\IPAFendeVanDbContext";
        }

        /// <summary>
        /// Runs after migrations are applied; left empty, so nothing is inserted.
        /// </summary>
        protected override void Seed( IPAFendeVanDbContext context )
        {
        }
    }
}
