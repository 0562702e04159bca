using System.Web;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Filters;
using Ninject;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using Xunit;

namespace Web.Tests
{
    public class SiteStartTests
    {
        /// <summary>
        /// What every page asks first, from the kernel the site starts with: the global filter
        /// is built, and the home page's limit is read from the platform product of
        /// App_Data/PolicyProducts.
        /// </summary>
        [Fact]
        public void Kernel_builds_the_global_filter_and_reads_the_default_platform_limits()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;  // outside a request, as when the site's first request builds them
            var kernel = NinjectWebCommon.GetKernel();

            Assert.NotNull(kernel.Get<SetCurrentUserInformationFilter>());
            var configuration = kernel.Get<IConfigurationProduit>();
            var limites = configuration.ObtenirLimites(configuration.ObtenirPlateformeParDefaut().Donnees).Donnees;

            Assert.Equal(5, limites.IPAMaxIllustrationsOuvertes);
        }
    }
}
