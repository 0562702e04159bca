/*
 * Serves the representative's coordinates panel under a language-prefixed route. Afficher and
 * Sauvegarder both render the _RepresentantPartial view from a model that the representative
 * workflow builds. When validation passes, Sauvegarder first converts the posted model with the
 * assembler and sends it to the coordinates service. ModifierReseau is a separate JSON endpoint.
 * It looks up one network through the illustration service and returns that network's default
 * designation, its financial centres and its professional designations, each list as an
 * id-to-label map.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Linq;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using ShortBus;
using FendeVan.Core.Repositories.Services;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Attributes;
using FendeVan.Clients.Quanedor.Web.Helper;
using ICoordonneesRepresentant = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.ICoordonneesRepresentant;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using IIllustration = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration;
using ICotationSpecialePolice = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.ICotationSpecialePolice;
using RepresentantViewModel = FendeVan.Clients.Quanedor.Web.Models.RepresentantViewModel;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    /// <summary>
    /// Every action is reached under {lang}/Representant, and because the Autorisation attribute
    /// and its code sit on the class, they apply to all of them.
    /// </summary>
    [RoutePrefix("{lang}/Representant")]
    [Autorisation("DSIGN_IACCCOORD")]
    public class RepresentantController : BaseController
    {
        /// <summary>
        /// Builds the view model, called by both Afficher and Sauvegarder, so both render the same
        /// shape of data.
        /// </summary>
        private readonly IRepresentant _businessWorkflowRepresentant;

        /// <summary>
        /// Persists the coordinates; only Sauvegarder uses it.
        /// </summary>
        private readonly ICoordonneesRepresentant _serviceCoordonneesRepresentant;
        /// <summary>
        /// Only ModifierReseau uses it, to read one network.
        /// </summary>
        private readonly IIllustration _serviceIllustration;
        /// <summary>
        /// Turns the posted view model into the entity that the coordinates service takes.
        /// </summary>
        private readonly IRepresentantViewModel _assembleurRepresentant;

        /// <summary>
        /// The shared services go to BaseController; only the four dependencies this controller
        /// calls itself are kept in fields.
        /// </summary>
        public RepresentantController(IMediator mediator,
                                   ICurrentInformationService currentInformationService,
                                   IProtection serviceProtection,
                                   ICotationSpecialePolice serviceCotationSpecialePolice,
                                   IRepresentant businessWorkflowRepresentant,
                                   IAssembleurRequete assembleurRequete,
                                   ICoordonneesRepresentant serviceCoordonneesRepresentant,
                                   IIllustration serviceIllustration,
                                   IRepresentantViewModel assembleurRepresentant,
                                   IProduitPolice serviceProduitPolice,
                                   IProduitProtection serviceProduitProtection,
                                    IConfigurationProduit serviceConfigurationProduit,
                                   ISommaireHelper sommaireHelper)
            : base(mediator, currentInformationService, serviceProtection, serviceCotationSpecialePolice, assembleurRequete,
                serviceProduitPolice: serviceProduitPolice, serviceProduitProtection: serviceProduitProtection,
                    serviceConfigurationProduit: serviceConfigurationProduit, sommaireHelper: sommaireHelper)
        {
            _businessWorkflowRepresentant = businessWorkflowRepresentant;
            _serviceCoordonneesRepresentant = serviceCoordonneesRepresentant;
            _assembleurRepresentant = assembleurRepresentant;
            _serviceIllustration = serviceIllustration;
        }

        /// <summary>
        /// Answers a GET on the route prefix itself, with no parameters; the model comes entirely
        /// from the workflow.
        /// </summary>
        [HttpGet]
        [Route]
        public async Task<ActionResult> Afficher()
        {
            RepresentantViewModel representantViewModel = await _businessWorkflowRepresentant.ObtenirViewModel();

            return View("_RepresentantPartial", representantViewModel);
        }

        /// <summary>
        ///     Obtention des designations et transit pour un reseau donnée.
        /// </summary>
        /// <param name="reseauId">L'identifiant du réseau.</param>
        /// <returns>Tableau json de coordonnees</returns>
        [HttpGet]
        [Route("ModifierReseau")]
        public ActionResult ModifierReseau(int reseauId)
        {
            // The request carries only the network id, and this service call is synchronous,
            // unlike the awaited calls in the other actions.
            var response = _serviceIllustration
                .ObtenirReseau(new ObtenirReseauRequete
                {
                    ReseauId = reseauId
                });
            
            // Ids become string keys and labels become values; for example a centre with Id 12,
            // Nom "Nord" and CodeCentreFinancier "045" becomes "12": "Nord - 045". ToDictionary
            // throws if two entries share an id. AllowGet is required because MVC otherwise
            // refuses to return JSON to a GET.
            return Json(
                new
                {
                    designationParDefaut = response.Donnees.DesignationProfessionnelleParDefaut,
                    CentresFinanciers = response.Donnees.CentresFinanciers.ToDictionary(d => d.Id.ToString(), d => d.Nom + " - " + d.CodeCentreFinancier),
                    DesignationsProfessionnelles = response.Donnees.DesignationsProfessionnelles.ToDictionary(d => d.Id.ToString(), d => d.Nom)
                },
                JsonRequestBehavior.AllowGet
            );
        }

        /// <summary>
        ///     Sauvegarder les nouvelles coordonnées du représentant
        /// </summary>
        /// <param name="representant"></param>
        [HttpPost]
        [Route("Sauvegarder")]
        public async Task<ActionResult> Sauvegarder(RepresentantViewModel representant)
        {
            // When validation fails nothing is saved, but the action still reloads and renders the
            // stored data.
            if (ModelState.IsValid)
            {
                // The save is awaited before the reload, so the reload sees the new values.
                await _serviceCoordonneesRepresentant.ModifierCoordonneesRepresentant
                    (_assembleurRepresentant.AssemblerRepresentant(representant));
            }

            // Reloaded after the save so the partial reflects what the service now holds, not the
            // posted model (nor the posted values the model state keeps, which the fields would show:
            // a new card's id 0 would add a second card at the next save).
            RepresentantViewModel representantViewModel = await _businessWorkflowRepresentant.ObtenirViewModel();
            ModelState.Clear();

            // Same view name as Afficher, fed by the same workflow call.
            return View("_RepresentantPartial", representantViewModel);
        }
    }
}
