using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Workflows.Insureds.Commands;
using Ninject;
using ShortBus;
using Xunit;

namespace WebWorkflow.Tests
{
    /// <summary>
    /// The screens of one platform: the deposits of universal life (Depot, 1037400002) and the
    /// professional information of disability (RenseignementProfessionnel, 1037400004) and the
    /// premium it prices.
    /// </summary>
    public class PlateformesTests
    {
        /// <summary>
        /// The deposit screen's lump sums (EnregistrerVersementsForfaitaires) read back by its dialog
        /// (AfficherModaleVersementsForfaitaires) and saved again stay; a fund added to the
        /// investments is changed for another by the screen's field (PlacementFieldChange, Fond).
        /// </summary>
        [Fact]
        public async Task Deposit_keeps_its_lump_sum_saved_again_and_changes_a_fund()
        {
            var kernel = IllustrationTests.Kernel();
            IllustrationTests.OuvrirRequete();
            try
            {
                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400002", (PolicyProductType)2);
                var idEpargne = IllustrationTests.Commun(kernel).IPAPolicyEx.Single(p => p.PolicyId == police.PolicyId).IdEpargne.Value;
                var depot = kernel.Get<DepotController>();

                await depot.EnregistrerVersementsForfaitaires(new VersementsForfaitairesViewModel
                {
                    InclureVersementsForfaitaires = true,
                    VersementsForfaitaires = new[] { new VersementForfaitaireViewModel { IdEpargne = idEpargne, TypeInfoDepot = TypeInfoDepot.VersementForfaitaire, Duree = 5, Montant = 10000m } }.ToList()
                });
                var relu = (VersementsForfaitairesViewModel)((PartialViewResult)await depot.AfficherModaleVersementsForfaitaires(idEpargne)).Model;
                await depot.EnregistrerVersementsForfaitaires(relu);
                var versement = Assert.Single(((VersementsForfaitairesViewModel)((PartialViewResult)await depot.AfficherModaleVersementsForfaitaires(idEpargne)).Model).VersementsForfaitaires);
                Assert.Equal(10000m, versement.Montant);

                var fonds = await kernel.Get<IDepotEtPlacement>().AjouterFondViewModel(police.PolicyId);
                // Funds 2 and 3 of the reference rows (the migrations' Initial_SP15).
                var autre = IllustrationTests.Commun(kernel).IPAPlacement.Single(p => p.IdPlacement == fonds.IdPlacement).IdFonds == 2 ? 3 : 2;
                await depot.PlacementFieldChange(new FieldChangeInputModel { PolicyId = police.PolicyId, PlacementId = fonds.IdPlacement, FieldName = "Fond", FieldValue = autre.ToString() });
                Assert.Equal(autre, IllustrationTests.Commun(kernel).IPAPlacement.Single(p => p.IdPlacement == fonds.IdPlacement).IdFonds);
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }
        }

        /// <summary>
        /// The professional information dialog (AfficherRenseignementsProfessionnels) of a disability
        /// illustration lists the professions of the reference rows (the migrations' ChargementProf),
        /// in the page's language.
        /// </summary>
        [Fact]
        public async Task Professional_information_lists_the_professions_of_the_reference_rows()
        {
            var kernel = IllustrationTests.Kernel();
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-CA");
            IllustrationTests.OuvrirRequete();
            try
            {
                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400004", (PolicyProductType)1037443000);

                var modele = await kernel.Get<IRenseignementsProfessionnels>().ObtenirViewModel(police.PolicyId, (PolicyProductType)1037443000, "1037400004");

                Assert.Contains(modele.ListeProfessions, p => p.Nom == "Charpentier");
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }
        }

        /// <summary>
        /// The professional information as RenseignementProfessionnel/Sauvegarder saves it (before
        /// the summary it then shows, which needs the site's views): class A, employment 1, income
        /// 60,000, owner family.
        /// </summary>
        private static Task<FendeVan.Clients.Quanedor.Core.Types.Services.ReponseService> Sauvegarder(IKernel kernel, int policeId, int? professionId, bool? couvertAssuranceEmploi, bool indicateurMajRentes) =>
            kernel.Get<VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service.IRenseignementsProfessionnels>().Modifier(
                kernel.Get<IAssembleurRenseignementsProfessionnels>().AssemblerRenseignementsProfessionnelsRequete(policeId, professionId, "A", null, null, null, 1, 60000, null, null, null, null, couvertAssuranceEmploi, null, indicateurMajRentes, 1037443000, null));

        /// <summary>
        /// A saved profession (RenseignementProfessionnel/Sauvegarder) prices the disability
        /// coverage with the profession's class, the record's class being cleared: the carpenter's
        /// 2A, 42 per 100 of the 2,000 annuity = 840 a year.
        /// </summary>
        [Fact]
        public async Task Saved_profession_prices_the_disability_premium_with_its_class()
        {
            var kernel = IllustrationTests.Kernel();
            IllustrationTests.OuvrirRequete();
            try
            {
                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400004", (PolicyProductType)1037443000);
                var charpentier = IllustrationTests.Commun(kernel).IEBT1020_Profession.Single(p => p.CodeProfession == "CHARP").IdProfession;

                await Sauvegarder(kernel, police.PolicyId, charpentier, null, false);

                var mediator = kernel.Get<IMediator>();
                Assert.Equal(0, (await mediator.RequestThrowAsync(new IPAActualiserPrimesCommand { PolicyId = police.PolicyId, ConnectionId = "" })).Data.CodeRetour);
                Assert.Equal(840m, Assert.Single((await mediator.RequestThrowAsync(new CaseSummaryQuery { PolicyId = police.PolicyId })).Data.Coverages).PrimeAnnuelle);
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }
        }

        /// <summary>
        /// Deleting the client (Clients/SupprimerClient's service) whose coverage is the disability
        /// illustration's only one leaves no coverage, so the professional information goes too.
        /// </summary>
        [Fact]
        public async Task Deleting_the_client_of_the_only_coverage_removes_the_professional_information()
        {
            var kernel = IllustrationTests.Kernel();
            IllustrationTests.OuvrirRequete();
            try
            {
                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400004", (PolicyProductType)1037443000);
                await Sauvegarder(kernel, police.PolicyId, null, null, false);
                await kernel.Get<IMediator>().RequestThrowAsync(new CreateInsuredCommand { PolicyId = police.PolicyId, ConnectionId = "0" });
                var assure = IllustrationTests.Commun(kernel).InsuredCoverages.Single(c => c.Coverage.PolicyId == police.PolicyId).InsuredId;

                Assert.True((await kernel.Get<VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClient>().SupprimerClient(assure, police.PolicyId)).EstSucces);

                Assert.Null(IllustrationTests.Commun(kernel).IPAPolicyEx.Single(p => p.PolicyId == police.PolicyId).IdRenseignementProfessionnel);
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }
        }

        /// <summary>
        /// A save that updates the annuities (indicateurMajRentes) reads the employment insurance
        /// product's default periods (049's AppliquerMontantRente) and answers the summary.
        /// </summary>
        [Fact]
        public async Task Save_updating_the_annuities_answers()
        {
            var kernel = IllustrationTests.Kernel();
            IllustrationTests.OuvrirRequete();
            try
            {
                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400004", (PolicyProductType)1037443000);

                var reponse = await Sauvegarder(kernel, police.PolicyId, null, true, true);

                Assert.True(reponse.EstSucces);
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }
        }
    }
}
