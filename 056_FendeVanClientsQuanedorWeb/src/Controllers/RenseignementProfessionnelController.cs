/*
 * Serves the professional-information modal of the policy currently held by
 * `_currentInformationService`. The id is read from that service, not from the `{policyId}` route
 * segment, so a current policy id must already be set. The GET action asks
 * `_renseignementsProfessionnels` for a view model and renders it in the modal's partial layout.
 * The POST action passes every posted field to the same service's `Sauvegarder` and returns
 * whatever `ActionResult` that call produces.
 */
using System;
using System.Threading.Tasks;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Helper;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Core.Repositories.Services;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using ShortBus;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    [RoutePrefix("{lang}/RenseignementProfessionnel/{policyId}")]
    public class RenseignementProfessionnelController : BaseController
    {
        private readonly IRenseignementsProfessionnels _renseignementsProfessionnels;

        /// <summary>
        /// The base constructor receives `OngletNavigation.Produits`, which ties this controller to
        /// the products tab. The other dependencies are passed through, and only the
        /// professional-information service is kept here.
        /// </summary>
        public RenseignementProfessionnelController(IMediator mediator, ICurrentInformationService currentInformationService, IProtection serviceProtection, IAssembleurRequete assembleurRequete, ICotationSpecialePolice serviceCotationSpecialePolice, IProduitPolice serviceProduitPolice, IProduitProtection serviceProduitProtection, IConfigurationProduit serviceConfigurationProduit, ISommaireHelper sommaireHelper, IRenseignementsProfessionnels renseignementsProfessionnels) : base(mediator, currentInformationService, serviceProtection, serviceCotationSpecialePolice, assembleurRequete, OngletNavigation.Produits, serviceProduitPolice, serviceProduitProtection, serviceConfigurationProduit, sommaireHelper)
        {
            _renseignementsProfessionnels = renseignementsProfessionnels;
        }
        /// <summary>
        /// Actions
        /// </summary>
        [HttpGet]
        [Route("AfficherRenseignementsProfessionnels")]
        public async Task<ActionResult> AfficherRenseignementsProfessionnels(string famille, string plateforme, int ongletDepart)
        {
            int policyId = _currentInformationService.GetPolicyId().Value;
            // `famille` arrives as a string: `int.Parse` throws on non-numeric text. The cast
            // accepts any integer, so "3" becomes `(PolicyProductType)3` whether or not that
            // member exists.
            var viewModel = await _renseignementsProfessionnels.ObtenirViewModel(policyId, (PolicyProductType)int.Parse(famille), plateforme);
            // `ongletDepart` is cast without a range check and handed to the view through
            // `ViewBag`, so the layout can choose which modal tab opens first.
            ViewBag.OngletDepart = (OngletModalProfession)ongletDepart;
            return PartialView("~/Views/Produit/RensProfModale/_Layout.cshtml", viewModel);

        }

        /// <summary>
        /// MVC binds each parameter by form field name. Missing nullable fields arrive as null,
        /// while `situation`, `revenu`, `indicateurMajRentes` and `famille` must be posted because
        /// they cannot be null. Arguments go to `Sauvegarder` by position, so their order must
        /// match that method's signature.
        /// </summary>
        [HttpPost]
        [Route("Sauvegarder")]
        public async Task<ActionResult> Sauvegarder(int? professionId, string classeId, bool? estParental, int? choixHeureSemaine, string classeReleveId, int situation, int revenu, bool? majoration, int? choixTravailDomicile, bool? recoitClientele, bool? regroupeContrat, bool? couvertAssuranceEmploi, bool? couvertRegimeIndemnisation, bool indicateurMajRentes, int famille, int? admissibiliteEssentiel)
        {
            return await _renseignementsProfessionnels.Sauvegarder(_currentInformationService.GetPolicyId().Value,
            professionId, classeId, estParental, choixHeureSemaine,
            classeReleveId, situation, revenu, majoration,
            choixTravailDomicile, recoitClientele, regroupeContrat,
            couvertAssuranceEmploi, couvertRegimeIndemnisation, indicateurMajRentes, famille, admissibiliteEssentiel);
        }
    }
}
