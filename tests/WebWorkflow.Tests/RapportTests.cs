using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Infrastructure.Extensions;
using Ninject;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims;
using ShortBus;
using Xunit;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace WebWorkflow.Tests
{
    /// <summary>
    /// The report tab (Rapport) of a term illustration (1037400001), through the site's kernel.
    /// </summary>
    public class RapportTests
    {
        /// <summary>
        /// The custom projection option ticked (RapportOptionFieldChange, as the tab's checkbox posts
        /// it) and the columns Duree, Age and PrimeAnnuelleVersee added (SauvegarderProjectionPersonnalisee):
        /// the illustration PDF (the command GenererRapportIllustration sends, rendered by the stand-in
        /// stubs/EcrionXF) shows only those columns. It showed every column of the projection.
        /// </summary>
        [Fact]
        public async Task Illustration_pdf_shows_the_custom_projection_columns_chosen()
        {
            var kernel = IllustrationTests.Kernel();
            IllustrationTests.OuvrirRequete();
            byte[] pdf;
            try
            {
                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                var contexte = IllustrationTests.Commun(kernel);
                var rapport = kernel.Get<RapportController>();
                await rapport.RapportOptionFieldChange(new FieldChangeInputModel
                {
                    PolicyId = police.PolicyId,
                    EntityId = contexte.Reports.Single(r => r.PolicyId == police.PolicyId).ReportId,
                    FieldName = "ProjectionPersonnalisee",
                    FieldValue = "true"
                });
                var colonnes = contexte.IPAColonneProjection.Where(c => c.CodePlateforme == 1037400001).ToDictionary(c => c.Nom, c => c.IdColonneProjection.ToString());
                await rapport.SauvegarderProjectionPersonnalisee(new[] { colonnes["Duree"], colonnes["Age"], colonnes["PrimeAnnuelleVersee"] });

                HttpContext.Current.Items["CalculProjection"] = true;
                pdf = (await kernel.Get<IMediator>().RequestThrowAsync(new CreerRapportIllustrationCommand { PolicyId = police.PolicyId })).Data.FichierPDF;
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }

            var texte = ProposalTests.TextePdf(pdf);
            Assert.Contains("Projections financières Duree Âge PrimeAnnuelleVersee 1 41 798 2 42 798", texte);
            Assert.DoesNotContain("MontantAssuranceVie", texte);
        }

        /// <summary>
        /// The commission report's address (GenererRapportCommission, the fileUri its init answers)
        /// refuses (401) a representative of the network coded 7, as the init (InitGenererRapport)
        /// refuses the networks 1, 7 and 9.
        /// </summary>
        [Fact]
        public async Task Commission_report_is_refused_to_the_networks_its_init_refuses()
        {
            var kernel = IllustrationTests.Kernel();
            IllustrationTests.OuvrirRequete();
            Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, "REP0001"),
                new Claim(VALVIVIOClaimTypes.ReseauDistribution, "7")
            }, "Federation"));
            try
            {
                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);

                var rapport = kernel.Get<RapportController>();
                rapport.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new RouteData(), rapport);

                Assert.IsType<HttpUnauthorizedResult>(await rapport.GenererRapportCommission(police.PolicyId, "Francais"));
            }
            finally
            {
                Thread.CurrentPrincipal = null;
                IllustrationTests.FermerRequete();
            }
        }
    }
}
