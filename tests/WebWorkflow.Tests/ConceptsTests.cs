using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using FendeVan.Core.Repositories.Services;
using Ninject;
using VALVIVIO.IPA.Service.Concept.DatabaseContext;
using Xunit;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;
using IConcept = FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface.IConcept;

namespace WebWorkflow.Tests
{
    /// <summary>
    /// The concepts tab (Concepts/Afficher) on the platforms whose product files group their
    /// protections for the products comparison.
    /// </summary>
    public class ConceptsTests
    {
        /// <summary>
        /// The tab shows the platform's groupings (one on 1037400003: a list of one item is read as
        /// a list) and the comparison's default amount.
        /// </summary>
        [Theory]
        [InlineData("1037400002", 2, "1037420100")]
        [InlineData("1037400003", 1, "1037430200")]
        public async Task Concepts_shows_the_platforms_groupings_and_default_amount(string plateforme, int famille, string regroupement)
        {
            var kernel = IllustrationTests.Kernel();
            IllustrationTests.OuvrirRequete();
            try
            {
                await IllustrationTests.NouvelleIllustration(kernel, plateforme, (PolicyProductType)famille);
                kernel.Get<ICurrentInformationService>().SetProductCode(plateforme);

                var modele = await kernel.Get<IConcept>().ObtenirViewModel(false);

                Assert.Contains(regroupement, modele.ListeRegroupement.Keys);
                Assert.Equal(100000, modele.Montant);
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }
        }

        /// <summary>
        /// The comparison (CreerXmlComparaison) of the traditional platform's grouping computes its
        /// temporary illustration (the request names the carrier of the platform's product) and
        /// stores the comparison XML, with the calculated premium, under the token it answers.
        /// </summary>
        [Fact]
        public async Task Comparison_stores_the_XML_with_the_groupings_premium()
        {
            var kernel = IllustrationTests.Kernel();
            IllustrationTests.OuvrirRequete();
            try
            {
                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                HttpContext.Current.Items["CalculProjection"] = true;
                var assures = IllustrationTests.Commun(kernel).IPAPolicyEx.Where(p => p.PolicyId == police.PolicyId).SelectMany(p => p.Insureds).Select(i => i.InsuredId).ToList();

                var reponse = await kernel.Get<IConcept>().CreerXmlComparaison(1, 1, 100000, assures, "1037400001", police.PolicyId);

                var guid = (string)reponse.GetType().GetProperty("GuidFichierXml")?.GetValue(reponse);
                using (var concepts = kernel.Get<IConceptDbContextFactory>().Get())
                {
                    var xml = Encoding.UTF8.GetString(concepts.IPAFichierConcept.Single(f => f.Nom == guid).Fichier);
                    Assert.Contains("<CarrierName>Quanedor</CarrierName>", xml);
                    Assert.Contains("<PrimeAnnuelle>760</PrimeAnnuelle>", xml);
                }
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }
        }
    }
}
