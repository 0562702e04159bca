/*
 * Serves the Concepts tab for one policy. Afficher builds the page: it sets up the context,
 * refreshes the summary and renders the view model. The other actions are called from the concept
 * element. They create concept/tract and comparison files and send them back as downloads. The
 * policy id always comes from _currentInformationService, not from the route. Creation and
 * download are separate requests: CreerFichierConceptEtTract returns the Guid and
 * IdCoquilleConcept that TelechargerFichierConceptEtTract takes back as parameters.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Filters;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Web.Notifications.Concept;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Web.Helper;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    [ExclurePlateformeFilter(new[] { "1037400005" }, Order = 99)]
    [RoutePrefix("{lang}/Concepts/{policyId}")]
    public class ConceptsController : BaseController
    {
        #region Ctor et Attributs
        // Concept service that creates the concept/tract files and returns the stored files for
        // download.
        private readonly IConcept _serviceConcept;
        private readonly IFendeVanDbContextFactory _dbFactory;
        // Workflow that builds the page view model and the comparison XML.
        private readonly BusinessWorkflow.Interface.IConcept _businessWorkflowConcept;
        // Gathers validation messages and callbacks, which CreerFichierConceptEtTract returns in
        // its JSON.
        private readonly INotificationConcept _notificationConcept;

        // Most dependencies go straight to BaseController together with OngletNavigation.Concepts;
        // only four are kept in this class.
        public ConceptsController(IMediator mediator, ICurrentInformationService currentInformationService,
            IProtection serviceProtection,
            IResourceTool resourceTool,
            IFendeVanDbContextFactory dbContextFactory,
            BusinessWorkflow.Interface.IConcept businessWorkflowConcept,
            ICotationSpecialePolice serviceCotationSpecialePolice,
            IAssembleurRequete assembleurRequete,
            IConcept serviceConcept,
            INotificationConcept notificationConcept,
            IProduitPolice serviceProduitPolice,
            IProduitProtection serviceProduitProtection,
            IConfigurationProduit serviceConfigurationProduit,
            ISommaireHelper sommaireHelper
            ) :
            base(mediator,
                currentInformationService,
                serviceProtection,
                serviceCotationSpecialePolice,
                assembleurRequete,
                OngletNavigation.Concepts,
                serviceProduitPolice,
                serviceProduitProtection,
                serviceConfigurationProduit,
                sommaireHelper
                )
        {
            _dbFactory = dbContextFactory;
            _businessWorkflowConcept = businessWorkflowConcept;
            _serviceConcept = serviceConcept;
            _notificationConcept = notificationConcept;
        }
        #endregion
        [HttpGet]
        [Route]
        public async Task<ActionResult> Afficher()
        {
            // GetPolicyId() returns a nullable; .Value throws InvalidOperationException when no
            // policy id is available.
            int policyId = _currentInformationService.GetPolicyId().Value;

            // The context is set up before the summary is refreshed.
            await InitialiserContexte(policyId, OngletNavigation.Concepts);

            // The validation messages from this refresh are passed to ObtenirSommaire below.
            var resultatIllustration = await ActualiserSommaire(policyId);

            Models.ConceptViewModel viewModel;
            viewModel = await _businessWorkflowConcept.ObtenirViewModel(ViewBag.EstCotationSpeciale);

            // The summary is built after the view model and goes to the view through
            // ViewBag.Sommaire, apart from the model.
            var modelSommaire = await ObtenirSommaire(policyId, resultatIllustration.Data.ValidationMessages);
            ViewBag.policyId = _currentInformationService.GetPolicyId().Value;
            ViewBag.Sommaire = modelSommaire;
            return View("Concepts", viewModel);
        }

        #region Actions appelées par l'élément InsuranceElement Concept

        // The response may only be cached on the client, with a duration of zero.
        [HttpGet]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Client, Duration = 0)]
        [Route("TelechargerFichierConceptEtTract")]
        public ActionResult TelechargerFichierConceptEtTract(int idCoquille, string guid, bool estModeLocal, int? noPort)
        {
            // noPort is optional and is passed to the service as Port unchanged, null included.
            ReponseService<CreerFichierConceptEtTractReponse> retour =
                _serviceConcept.TelechargerFichierConceptEtTract(
                    new CreerFichierConceptEtTractRequete
                    {
                        IdCoquilleConcept = idCoquille,
                        Guid = guid,
                        EstModeLocal = estModeLocal,
                        Port = noPort
                    });
            // The file's bytes and name come directly from the service response.
            return RetournerFichier(
                retour.Donnees.Fichier, retour.Donnees.NomFichier,
                TypeFichierTelechargement.Temporaire, true, true);
        }

        [HttpGet]
        [Route("TelechargerFichierComparaison")]
        public ActionResult TelechargerFichierComparaison(string guid, bool estModeLocal, int? noPort)
        {
            // Gives the two-letter language of the current culture, so the comparison file follows
            // the UI language.
            string langue = LocalizationHelper.GetTwoLetterLanguageFromCulture();
            ReponseService<TelechargerFichierComparaisonReponse> retour =
                _serviceConcept.TelechargerFichierComparaison(
                    new TelechargerFichierComparaisonRequete
                    {
                        Langue = langue,
                        GuidFichier = guid,
                        EstModeLocal = estModeLocal,
                        Port = noPort
                    });
            return RetournerFichier(
                retour.Donnees.Fichier, retour.Donnees.NomFichier,
                TypeFichierTelechargement.Temporaire, true, true);
        }

        [Route("CreerXmlComparaison")]
        [HttpPost]
        public async Task<ActionResult> CreerXmlComparaison(int regroupementSelect, int typeProtectionSelect, decimal montant, IEnumerable<int> listeidassure)
        {
            // The flag is kept in HttpContext.Items for this request only, so code that runs later
            // in the same request can read it.
            HttpContext.Items["CalculProjection"] = true;
            // Access is checked for every insured before the workflow runs, so one refused id
            // stops the whole request. An empty list skips the check and still reaches the
            // workflow. A null list throws in the foreach.
            foreach (int idAssure in listeidassure)
            {
                EntiteAutorisation.VerifierAccesInsured(_currentInformationService.GetPolicyId().Value, idAssure);
            }
            // Product code and policy id come from the current information service, not from the
            // client.
            return Json(await _businessWorkflowConcept.CreerXmlComparaison(regroupementSelect, typeProtectionSelect, montant, listeidassure, _currentInformationService.GetProductCode(), _currentInformationService.GetPolicyId().Value));
        }


        [HttpPost]
        [Route("CreerFichierConceptEtTract")]
        public async Task<ActionResult> CreerFichierConceptEtTract(int idCoquilleConcept)
        {

            ReponseService<CreerConceptEtTractReponse> retour =
                await _serviceConcept.CreerConceptEtTract(
                    new CreerConceptEtTractRequete
                    {
                        IdCoquilleConcept = idCoquilleConcept,
                        IdPolice = _currentInformationService.GetPolicyId().Value
                    });

            // The previous generation error is removed before new messages are added, so repeated
            // attempts do not pile up errors.
            _notificationConcept.RetirerMessageErreurGenerationConceptEtTrack();
            // Messages that _sommaireHelper marks as special are filtered out; only the rest are
            // added as validation messages.
            _notificationConcept.AjouterMessagesValidation(retour.Donnees.ListeMessages.Where(x => !_sommaireHelper.EstMessageSpecial(x)).ToList());

            // The JSON is sent even when EstSucces is false. The client gets back the same
            // IdCoquilleConcept it sent, for the download call.
            return Json(new
            {
                Succes = retour.EstSucces,
                Guid = retour.Donnees.Guid,
                IdCoquilleConcept = idCoquilleConcept,
                ListeCallback = _notificationConcept.ListeCallback
            });
        }
        #endregion

    }

}
