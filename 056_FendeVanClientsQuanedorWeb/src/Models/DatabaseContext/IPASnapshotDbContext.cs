using System.Data.Entity;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace FendeVan.Clients.Quanedor.Web.Models.DatabaseContext
{
    /// <summary>
    /// Web-side type over the core snapshot context of the same name, adding nothing to it.
    /// </summary>
    public class IPASnapshotDbContext : FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IPASnapshotDbContext
    {
        /// <summary>
        /// The catalog is made and updated by the migrations alone (MigrationsConfiguration.Start).
        /// </summary>
        static IPASnapshotDbContext()
        {
            Database.SetInitializer<IPASnapshotDbContext>(null);
        }

        public IPASnapshotDbContext()
        {

        }
    }
}
