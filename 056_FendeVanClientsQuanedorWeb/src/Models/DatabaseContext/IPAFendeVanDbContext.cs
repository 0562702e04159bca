using System.Data.Entity;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace FendeVan.Clients.Quanedor.Web.Models.DatabaseContext
{
    /// <summary>
    /// Web-side type over the core context of the same name, so the web project can bind this type
    /// while the core one keeps the mapping.
    /// </summary>
    public class IPAFendeVanDbContext : FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IPAFendeVanDbContext
    {
        /// <summary>
        /// The catalog is made and updated by the migrations alone (MigrationsConfiguration.Start, at
        /// the site's start), never from this context's model.
        /// </summary>
        static IPAFendeVanDbContext()
        {
            Database.SetInitializer<IPAFendeVanDbContext>(null);
        }

        public IPAFendeVanDbContext()
        {

        }
    }
}
