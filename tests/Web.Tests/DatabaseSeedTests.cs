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
        /// The site's context (as its kernel gives it) creates a missing database, seeds the role
        /// "Guest" that the guest sign-in gives its agents, and makes the Snapshot tables of the
        /// saved copies that the search reads.
        /// </summary>
        [Fact]
        public void Site_context_seeds_the_guest_role_and_the_snapshot_tables_in_a_new_database()
        {
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            var context = (FendeVanDbContext)kernel.Get<ICommonDbContext>();
            context.Database.Delete();
            context.Database.Initialize(true);

            Assert.True(context.Roles.Any(r => r.Name == "Guest"));
            Assert.Empty(((FendeVanSnapshotDbContext)kernel.Get<ISnapshotDbContext>()).Portfolios);
        }
    }
}
