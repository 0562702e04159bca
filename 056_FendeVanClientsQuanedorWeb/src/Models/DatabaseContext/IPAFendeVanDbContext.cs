using System.Data.Entity;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using IPAConfiguration = FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext.Configuration;

namespace FendeVan.Clients.Quanedor.Web.Models.DatabaseContext
{
    /// <summary>
    /// Web-side type over the core context of the same name, so the web project can bind this type
    /// while the core one keeps the mapping.
    /// </summary>
    public class IPAFendeVanDbContext : FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IPAFendeVanDbContext
    {
        /// <summary>
        /// The site creates a missing database from this context's model (EF's default) and seeds it
        /// as the IPA migrations configuration does.
        /// </summary>
        static IPAFendeVanDbContext()
        {
            Database.SetInitializer(new SeedingInitializer());
        }

        public IPAFendeVanDbContext()
        {

        }

        private class SeedingInitializer : CreateDatabaseIfNotExists<IPAFendeVanDbContext>
        {
            protected override void Seed(IPAFendeVanDbContext context)
            {
                IPAConfiguration.AddGuestRole(context);
            }
        }
    }
}
