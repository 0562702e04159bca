using System.Linq;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Adjustors;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Core.Engines.Adjustment;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models;
using Ninject;
using Xunit;
using QuanedorDataProvider = FendeVan.Clients.Quanedor.Core.Engines.Illustration.Responses.DataProviders.DataProvider;

namespace Web.Tests
{
    public class IllustrationAndValidationModuleTests
    {
        /// <summary>
        /// The site's kernel gives the Quanedor data provider (IllustrationModule) and, through the
        /// adjustor factory, the insured coverage adjustor (ValidationModule). (The Quanedor request
        /// builder is not built here: its IPA services read a database when they are made.)
        /// </summary>
        [Fact]
        public void Kernel_gives_the_Quanedor_data_provider_and_the_insured_coverage_adjustor()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();

            Assert.IsType<QuanedorDataProvider>(kernel.Get<IDataProvider>());
            Assert.IsType<InsuredCoverageAdjustor>(Assert.Single(kernel.Get<IFendeVanAdjustorFactory>().GetAdjustors<InsuredCoverage>()));
        }
    }
}
