using System.Collections.Generic;
using System.Linq;
using System.Web;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.BusinessComponents;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using Ninject;
using Xunit;

// The tests share the site's one kernel (NinjectWebCommon), which is built once: they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebWorkflow.Tests
{
    public class WorkflowTests
    {
        /// <summary>
        /// The product and quote workflows the controllers take, built by the site's kernel (each
        /// bound to the interface of its name) with 049's protection services under them.
        /// </summary>
        [Fact]
        public void Kernel_builds_the_product_and_quote_workflows()
        {
            Web.Tests.SiteCatalog.Make();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();

            Assert.IsType<Produit>(kernel.Get<IProduit>());
            Assert.IsType<Cotation>(kernel.Get<ICotation>());
        }

        /// <summary>
        /// The comparison report's XML: an illustration whose refresh failed gets only the
        /// "invalide" message; a valid one gets its premium, insured and coverage, and a GAE
        /// coverage adds the cumulative line at three times its amount.
        /// </summary>
        [Fact]
        public void Comparison_xml_writes_the_invalid_message_and_the_gae_cumulative_line()
        {
            Web.Tests.SiteCatalog.Make();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            var generateur = new XMLRapportComparaisonGenerateur(kernel.Get<IFendeVanDbContextFactory>(), kernel.Get<IResourceTool>());
            var valide = new SommaireViewModel { PolicyProductCode = "1037400001", PeriodicitePrime = PeriodicitePrime.Annuelle };
            valide.Blocs.Add(new SommaireBlocViewModel
            {
                TypeProtection = CoverageLivesType.Single,
                Protections = new List<SommaireProtectionViewModel>
                {
                    new SommaireProtectionViewModel { Nom = "GAE", ProductCode = "1037419008", Montant = 100000m, Prime = 50m,
                        Assures = new List<SommaireAssureViewModel> { new SommaireAssureViewModel { ClientId = 3, Prenom = "Marie", Nom = "Roy" } } }
                }
            });

            generateur.Generer(new[]
            {
                new IllustrationComparaison { PolicyID = -1, CodeRetourActualiser = 1, Sommaire = new SommaireViewModel { PolicyProductCode = "1037400001" } },
                new IllustrationComparaison { PolicyID = -2, Sommaire = valide }
            }, "fr");

            var vues = generateur.xmlComparerIllustration.VuesSommaire.Elements("VueSommaire").ToList();
            Assert.Equal("invalide", (string)vues[0].Element("BlocMessages").Element("Message").Attribute("type"));
            Assert.Null(vues[0].Element("BlocInfoPrime"));
            Assert.Equal("1", (string)vues[1].Element("BlocInfoPrime").Element("ModePaiement").Attribute("tc"));
            var bloc = vues[1].Element("BlocDetail").Element("Bloc");
            Assert.Equal("Marie Roy", (string)bloc.Element("Assures").Element("Assure").Element("NomAssure"));
            var couvertures = bloc.Element("Couvertures").Elements("Couverture").ToList();
            Assert.Equal(2, couvertures.Count);
            Assert.Equal(300000m.ToString("C0", LocalizationHelper.GetCurrentCulture()), (string)couvertures[1].Element("MontantCouverture"));
        }
    }
}
