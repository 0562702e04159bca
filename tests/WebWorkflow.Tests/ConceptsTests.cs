using System.Threading.Tasks;
using FendeVan.Core.Repositories.Services;
using Ninject;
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
    }
}
