using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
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
        /// as the IPA migrations configuration does. The saved copies that the search reads (the
        /// snapshot context, in the same catalog) get their Snapshot schema tables with it.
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

                using (var snapshot = new IPASnapshotDbContext())
                {
                    var script = ((IObjectContextAdapter)snapshot).ObjectContext.CreateDatabaseScript();
                    foreach (var instruction in script.Split(';').Where(i => i.Contains("[Snapshot]")))
                    {
                        context.Database.ExecuteSqlCommand(instruction);
                    }
                }
            }
        }
    }
}
