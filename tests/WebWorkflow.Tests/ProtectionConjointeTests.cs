/*
 * Takes a participating illustration's single coverage through the Products controller: two more
 * insureds are created through the mediator, the coverage's type is switched, premiums are
 * recalculated and read back from the case summary, then an insured is added and removed. Each
 * step re-reads the coverage so its assertions see the state left by the previous controller call.
 * All calls run inside the one request opened by OuvrirRequete, which the finally block closes.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Workflows.Insureds.Commands;
using Ninject;
using ShortBus;
using Xunit;

namespace WebWorkflow.Tests
{
    /// <summary>The insureds of a joint coverage on the Products tab (Produit).</summary>
    public class ProtectionConjointeTests
    {
        /// <summary>
        /// A participating illustration (1037400003) with three clients: its coverage's type set to
        /// joint first-to-die (FieldChangeProtection, ProtectionSelectionnee 2: the sample
        /// product 1037431021) takes the second client, and the summary prices both lives (2 × 2,120
        /// + the policy fee 60); "add insured" (AjouterAssure) takes the third, who may then be
        /// removed (SupprimerAssure), the coverage keeping its two.
        /// </summary>
        [Fact]
        public async Task Joint_coverage_takes_an_insured_and_loses_it()
        {
            var kernel = IllustrationTests.Kernel();
            IllustrationTests.OuvrirRequete();
            try
            {
                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400003", (PolicyProductType)1);
                var mediator = kernel.Get<IMediator>();
                await mediator.RequestThrowAsync(new CreateInsuredCommand { PolicyId = police.PolicyId, ConnectionId = "0" });
                await mediator.RequestThrowAsync(new CreateInsuredCommand { PolicyId = police.PolicyId, ConnectionId = "0" });
                var produit = kernel.Get<ProduitController>();
                // Re-renders the Products page and takes its only coverage; Single throws if the
                // page shows none or several, so a change that split the coverage fails here.
                async Task<ProtectionViewModel> Protection() => ((ProduitViewModel)((ViewResult)await produit.AfficherProduit()).Model).Protections.Single();
                var id = (await Protection()).ProtectionId;

                // The coverage's id serves as both EntityId and ProtectionId, and the value "2"
                // selects the joint type that the test's summary names.
                await produit.FieldChangeProtection(new FieldChangeInputModel { PolicyId = police.PolicyId, EntityId = id, ProtectionId = id, Plateforme = "1037400003", FieldName = "ProtectionSelectionnee", FieldValue = "2" });
                var conjointe = await Protection();
                Assert.Equal(2, conjointe.AssuresInfo.Count);
                Assert.True(conjointe.PeutAjouterAssure);
                // With exactly two insureds the coverage allows adding but not removing, so
                // removal is only offered once a third is present.
                Assert.False(conjointe.PeutRetirerAssure);
                // Premiums are refreshed before the summary query so that the annual premium
                // reflects the joint type rather than the single life.
                Assert.Equal(0, (await mediator.RequestThrowAsync(new IPAActualiserPrimesCommand { PolicyId = police.PolicyId, ConnectionId = "" })).Data.CodeRetour);
                Assert.Equal(4300m, Assert.Single((await mediator.RequestThrowAsync(new CaseSummaryQuery { PolicyId = police.PolicyId })).Data.Coverages).PrimeAnnuelle);

                await produit.AjouterAssure(id, "");
                // Last() takes the insured that AjouterAssure just added, which assumes new
                // insureds are appended at the end of AssuresInfo.
                var troisieme = (await Protection()).AssuresInfo.Last().IdSelectionnee;
                Assert.True((await Protection()).PeutRetirerAssure);
                await produit.SupprimerAssure(id, troisieme, "");
                Assert.DoesNotContain(troisieme, (await Protection()).AssuresInfo.Select(a => a.IdSelectionnee));
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }
        }
    }
}
