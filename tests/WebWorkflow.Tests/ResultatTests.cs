using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Workflows.Illustration.Commands;
using Ninject;
using ShortBus;
using Xunit;

namespace WebWorkflow.Tests
{
    /// <summary>
    /// The results tab (Resultat) of a term illustration (1037400001) whose protections have their
    /// options chosen on the products tab.
    /// </summary>
    public class ResultatTests
    {
        /// <summary>
        /// Two protections, the first with the option GRPD (1037418200), the second with GAV
        /// (1037418400), chosen as the products tab's field posts them (FieldChangeOption,
        /// Selectionne): the results tab shows the projection, ten years from 41, the premium paid
        /// 12 × (66.50 + 63.88 + 2.63 + 2.63). The calculation of the projection found no workflow
        /// for an option under its protection, and the tab answered InvalidCastException.
        /// </summary>
        [Fact]
        public async Task Results_of_protections_with_their_options_show_the_projection()
        {
            var kernel = IllustrationTests.Kernel();
            IllustrationTests.OuvrirRequete();
            try
            {
                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                // A second protection, as the products tab's Ajouter adds it.
                await kernel.Get<FendeVan.Clients.Quanedor.Web.BusinessWorkflow.IProtection>().CreerProtection(police.PolicyId, "");
                var produit = (ProduitViewModel)((ViewResult)await kernel.Get<ProduitController>().AfficherProduit()).Model;
                foreach (var (protection, option) in produit.Protections.Zip(new[] { "1037418200", "1037418400" }, (p, o) => (p, o)))
                {
                    await kernel.Get<ProduitController>().FieldChangeOption(new FieldChangeInputModel
                    {
                        PolicyId = police.PolicyId,
                        ProtectionId = protection.ProtectionId,
                        ClientId = protection.AssuresInfo[0].IdSelectionnee,
                        UniqueIdentifier = option,
                        Plateforme = "1037400001",
                        FieldName = "Selectionne",
                        FieldValue = "true"
                    });
                }

                var resultat = (ResultatViewModel)((ViewResult)await kernel.Get<ResultatController>().AfficherResultat()).Model;

                Assert.Equal(10, resultat.RowCount);
                Assert.Equal(new object[] { 41m, 42m }, resultat.Colonnes.Single(c => c.Key == "Age").Data.Take(2));
                Assert.Equal(1627.68m, resultat.Colonnes.Single(c => c.Key == "PrimeAnnuelleVersee").Data[0]);
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }
        }

        /// <summary>
        /// A calculation's reply saved for an illustration (SaveIllustrationResponseCommand, as the
        /// site's RunIllustration handler sends it): the save answers its success.
        /// </summary>
        [Fact]
        public async Task Saved_calculation_reply_answers_its_success()
        {
            var kernel = IllustrationTests.Kernel();
            IllustrationTests.OuvrirRequete();
            try
            {
                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);

                var reponse = (await kernel.Get<IMediator>().RequestAsync(new SaveIllustrationResponseCommand
                {
                    PolicyId = police.PolicyId,
                    Response = "<Illustration><ValeursGlobales><PrimeAnnuelleTotaleVS>1230.50</PrimeAnnuelleTotaleVS></ValeursGlobales></Illustration>"
                })).Data;

                Assert.Empty(reponse.Messages);
                Assert.True(reponse.IsSaveIllustrationSuccessful);
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }
        }
    }
}
