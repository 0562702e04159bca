using System.Web;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Controllers;
using Ninject;
using Xunit;

namespace Web.Tests
{
    public class SearchPageTests
    {
        /// <summary>
        /// The search page (/Recherche/RechercheInitiale): the site's kernel builds its controller
        /// with every service it asks.
        /// </summary>
        [Fact]
        public void Kernel_builds_the_search_controller()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;

            Assert.NotNull(NinjectWebCommon.GetKernel().Get<RechercheController>());
        }
    }
}
