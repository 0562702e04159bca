/*
 * Serves the cotation (special quote) tab of a policy: a page view, two JSON endpoints that apply
 * field changes, one JSON read of the policy-level special-quote flags, and a partial view showing
 * a protection's plan code. Every call takes its data from the injected cotation workflow. The
 * page action first sets up the base controller's context for the current policy and tab. The two
 * field-change actions return the workflow's result together with whatever the Notifications class
 * returns after the update.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Attributes;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Repositories.Services;
using ShortBus;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using CotationViewModel = FendeVan.Clients.Quanedor.Web.Models.CotationViewModel;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    using Notifications = FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR.Notifications;

    /// <summary>
    /// The route prefix puts the language and policy id in every URL. Every action is covered by
    /// the Autorisation attribute with the DSIGN_IPERMCOTSPEC code.
    /// </summary>
    [RoutePrefix("{lang}/Cotation/{policyId}")]
    [Autorisation("DSIGN_IPERMCOTSPEC")]
    public class CotationController : BaseController
    {
        private readonly ICotation _businessWorkflowCotation;
        private readonly IDeterminationCodePlan _serviceDeterminationCodePlan;

        public CotationController(
            IMediator mediator,
            ICurrentInformationService currentInformationService,
            IProtection serviceProtection,
            ICotationSpecialePolice serviceCotationSpecialePolice,
            ICotation businessWorkflowCotation,
            IAssembleurRequete assembleurRequete,
            IProduitPolice serviceProduitPolice,
            IProduitProtection serviceProduitProtection,
            IConfigurationProduit serviceConfigurationProduit,
            IDeterminationCodePlan serviceDeterminationCodePlan,
            ISommaireHelper sommaireHelper)
            : base(
                mediator,
                currentInformationService,
                serviceProtection,
                serviceCotationSpecialePolice,
                assembleurRequete,
                OngletNavigation.Cotation,
                serviceProduitPolice,
                serviceProduitProtection,
                serviceConfigurationProduit,
                sommaireHelper)
        {
            _businessWorkflowCotation = businessWorkflowCotation;
            _serviceDeterminationCodePlan = serviceDeterminationCodePlan;
        }

        [HttpGet]
        [Route]
        public async Task<ActionResult> AfficherCotation()
        {
            // The current policy id must be set: calling Value on an empty nullable throws
            // InvalidOperationException.
            int policyId = _currentInformationService.GetPolicyId().Value;

            await InitialiserContexte(policyId, OngletNavigation.Cotation);

            // The view model is fetched with no arguments, only after the base context has been
            // set up for this policy on the Cotation tab.
            CotationViewModel cotationModel = await _businessWorkflowCotation.ObtenirViewModel();

            // The page is rendered only for a policy flagged as a special quote. Any other policy
            // is sent to the site root instead.
            if (cotationModel.EstCotationSpecialePolice)
            {
                return View("Cotation", cotationModel);
            }
            else
            {
                return Redirect("~/");
            }
        }

        [HttpPost]
        [Route("FieldChangeCotationSpecialePolice")]
        public async Task<ActionResult> FieldChangeCotationSpecialePolice(FieldChangeInputModel fieldChangeModel)
        {
            // The policy-level change is applied before the notifications are read, so the
            // response carries what Notifications holds after the update.
            await _businessWorkflowCotation.MettreAJourCotationSpecialePolice(fieldChangeModel);

            var callbacks = Notifications.Obtenir();

            return Json(new
            {
                Success = true,
                Callbacks = callbacks
            }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        [Route("ProtectionCotationFieldChange")]
        public async Task<ActionResult> FieldChangeProtectionCotation(FieldChangeInputModel fieldChangeModel)
        {
            CotationViewModel cotationModel = await _businessWorkflowCotation.MettreAJourCotation(fieldChangeModel);

            // The first protection in the updated model is taken as the changed one. The
            // ProtectionId sent back comes from the request, not from that protection.
            ProtectionCotationViewModel protectionCourante = cotationModel.ProtectionsCotation.FirstOrDefault();

            bool? EstCotationSpeciale = protectionCourante.EstCotationSpeciale;
            decimal? PourcentageAjustementPrime = protectionCourante.PourcentageAjustementPrime;
            int? DureeAjustementPrime = protectionCourante.DureeAjustementPrime;
            decimal? PourcentageAjustementCommission = protectionCourante.PourcentageAjustementCommission;
            // The pricing date is formatted with the configured short date pattern. When there is
            // no date, an empty string is sent instead of null.
            string DateTarification = protectionCourante.DateTarification.HasValue ? protectionCourante.DateTarification.Value.ToString(Settings.Culture_ShortDatePattern) : string.Empty;
            int? AgeEquivalent = protectionCourante.AgeEquivalent;
            SexeAbrg? SexeEquivalent = protectionCourante.SexeEquivalent;
            StatutFumeurAbrg? StatutEquivalent = protectionCourante.StatutEquivalent;

            var callbacks = Notifications.Obtenir();

            // The anonymous object flattens the protection's adjustment values into top-level JSON
            // properties named after the local variables.
            return Json(new
            {
                Success = true,
                EstCotationSpeciale,
                PourcentageAjustementPrime,
                DureeAjustementPrime,
                PourcentageAjustementCommission,
                DateTarification,
                AgeEquivalent,
                SexeEquivalent,
                StatutEquivalent,
                ProtectionId = fieldChangeModel.ProtectionId,
                Callbacks = callbacks
            }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        [Route("ObtenirCotationSpecialePolice")]
        public async Task<ActionResult> ObtenirCotationSpecialePolice()
        {
            CotationSpecialePoliceModel cotationSpecialePolice = await _businessWorkflowCotation.ObtenirCotationSpecialePolice();

            // The EstCotationSpeciale value is exposed under the CotationSpecialePolice key.
            return Json(new
            {
                Success = true,
                CotationSpecialePolice = cotationSpecialePolice.EstCotationSpeciale,
                AppliquerFraisPoliceSecondaire = cotationSpecialePolice.AppliquerFraisPoliceSecondaire,
                DesactiverCalculRabais = cotationSpecialePolice.DesactiverCalculRabais
            },
            JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<ActionResult> ObtenirShortname(int protectionId)
        {
            // The plan code is determined synchronously for the given protection, and only its
            // CodePlan value is passed to the _shortname partial.
            var reponseDeterminerCodePlan = _serviceDeterminationCodePlan.DeterminerCodePlan(protectionId);
            return PartialView("_shortname", reponseDeterminerCodePlan.Donnees.CodePlan);
        }
    }
}
