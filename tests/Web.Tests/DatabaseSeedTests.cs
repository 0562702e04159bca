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
        /// The site's context (as its kernel gives it) creates a missing database and seeds the role
        /// "Guest" that the guest sign-in gives its agents.
        /// </summary>
        [Fact]
        public void Site_context_seeds_the_guest_role_in_a_new_database()
        {
            HttpContext.Current = null;
            var context = (FendeVanDbContext)NinjectWebCommon.GetKernel().Get<ICommonDbContext>();
            context.Database.Connection.ConnectionString = "Data Source=127.0.0.1,14330;Initial Catalog=FendeVanSeedTest;User ID=sa;Password=standin";
            context.Database.Delete();

            Assert.True(context.Roles.Any(r => r.Name == "Guest"));
        }
    }
}
