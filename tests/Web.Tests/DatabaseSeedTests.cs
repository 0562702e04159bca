using System.Linq;
using System.Web;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Core.Models.DatabaseContexts;
using Ninject;
using Xunit;

namespace Web.Tests
{
    public class DatabaseSeedTests
    {
        /// <summary>
        /// The site's start (MvcApplication: the kernel, then MigrationsConfiguration.Start) makes a
        /// new catalog by the migrations: the role "Guest" that the guest sign-in gives its agents,
        /// the agent "Guest", and the Snapshot tables of the saved copies that the search reads.
        /// </summary>
        [Fact]
        public void Site_start_makes_a_new_catalog_by_the_migrations_with_its_guest()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            var context = (FendeVanDbContext)kernel.Get<ICommonDbContext>();

            Assert.True(context.Roles.Any(r => r.Name == "Guest"));
            Assert.True(context.Agents.Any(a => a.Code == "Guest"));
            // The saved copies' table is made (other tests of the run may have saved some).
            Assert.True(((FendeVanSnapshotDbContext)kernel.Get<ISnapshotDbContext>()).Portfolios.Count() >= 0);
        }
    }
}
