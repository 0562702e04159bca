using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;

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
            AddGuestRole(context);
        }

        /// <summary>
        /// Adds the role "Guest", which the guest sign-in gives the agents it creates, when missing.
        /// </summary>
        public static void AddGuestRole(FendeVanDbContext context)
        {
            var name = "Guest";
            if (!context.Roles.Any(r => r.Name == name))
            {
                context.Roles.Add(new Role { Name = name });
            }
        }
    }
}
