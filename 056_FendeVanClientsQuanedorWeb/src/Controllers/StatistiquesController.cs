/*
 * Produces a statistics spreadsheet for a network of representatives over a date range. Both
 * actions require the `DSIGN_ISTATISTIQUES` authorization and first initialize the base context
 * with no navigation tab. The GET shows the form with the network list. The POST validates the
 * form, turns the checked reports into a flag set on a `ProduireStatistiquesRequete`, and calls
 * `_statistiques.Produire`. On success the bytes come back as an Excel download; otherwise the
 * form is shown again with every collected error.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Attributes;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Repositories.Services;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using ShortBus;
using FendeVan.Clients.Quanedor.Web.Properties;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    [RoutePrefix("{lang}/Statistiques")]
    public class StatistiquesController : BaseController
    {
        private readonly IStatistiques _statistiques;
        private readonly IAssembleurStatistiques _assembleurStatistiques;

        /// <summary>
        /// `null` is passed as the base navigation tab because this page belongs to no policy tab.
        /// </summary>
        public StatistiquesController(IMediator mediator, ICurrentInformationService currentInformationService, IProtection serviceProtection, ICotationSpecialePolice cotationSpecialePolice, IAssembleurRequete assembleurRequete, IProduitPolice serviceProduitPolice, IProduitProtection serviceProduitProtection, IConfigurationProduit serviceConfigurationProduit, IStatistiques statistiques, IAssembleurStatistiques assembleurStatistiques, ISommaireHelper sommaireHelper)
            : base(mediator, currentInformationService, serviceProtection, cotationSpecialePolice, assembleurRequete, null, serviceProduitPolice, serviceProduitProtection, serviceConfigurationProduit, sommaireHelper)
        {
            _statistiques = statistiques;
            _assembleurStatistiques = assembleurStatistiques;
        }

        /// <summary>
        /// Actions
        /// </summary>        
        [HttpGet]
        [Route("")]
        [Autorisation("DSIGN_ISTATISTIQUES")]
        public async Task<ActionResult> Statistiques()
        {
            // The context is initialized with no policy id, since the empty form does not depend
            // on a policy.
            await InitialiserContexte(null, OngletNavigation.NonDefini);

            var model = new StatistiquesViewModel()
            {
                ListeReseaux = _assembleurStatistiques.ObtenirListeReseaux()
            };

            return View(model);
        }

        [HttpPost]
        [Route("")]
        [Autorisation("DSIGN_ISTATISTIQUES")]
        public async Task<ActionResult> Statistiques(StatistiquesViewModel model)
        {
            await InitialiserContexte(_currentInformationService.GetPolicyId(), OngletNavigation.NonDefini);

            #region Validations

            // At least one of the three reports must be checked, or there is nothing to produce.
            if (!model.RapportSommaire && !model.RapportAgents && !model.RapportProtections)
            {
                ModelState.AddModelError("message_IPA0179", Labels.message_IPA0179);
            }

            // The date rules run only while no error has been recorded so far, so an unchecked
            // report list skips them.
            if (ModelState.IsValid)
            {
                // Vérifier que la période maximale pour les rapports est inférieure à 365 jours
                if ((model.DateFin.Value - model.DateDebut.Value).TotalDays > 365)
                {
                    ModelState.AddModelError("message_IPA0129", Labels.message_IPA0129);
                }
                //Vérifier que la date de fin soit plus grande ou égale a la date de début.
                if (model.DateFin.Value < model.DateDebut.Value)
                {
                    ModelState.AddModelError("message_IPA0187", Labels.message_IPA0187);
                }
            }

            // Un conseiller est obligatoire
            if (model.ReseauId == -1)
            {
                ModelState.AddModelError("message_IPA0002", string.Format(Labels.message_IPA0002, Labels.representant_reseau));
            }

            #endregion

            if (ModelState.IsValid)
            {
                // Reaching this point means every rule above passed.
                var requete = new ProduireStatistiquesRequete()
                {
                    DateDebut = model.DateDebut.Value,
                    DateFin = model.DateFin.Value.AddHours(23).AddMinutes(59).AddSeconds(59),
                    IdReseau = model.ReseauId,
                    OngletsAProduire = (model.RapportSommaire ? ProduireStatistiquesRequete.Onglets.Sommaire : 0) |
                                       (model.RapportProtections ? ProduireStatistiquesRequete.Onglets.Protections : 0) |
                                       (model.RapportAgents ? ProduireStatistiquesRequete.Onglets.Agents : 0)
                };

                var reponse = _statistiques.Produire(requete);

                if (!reponse.EstSucces)
                {
                    // Each service message is recorded under the same "errorService" key, and the
                    // action then falls through to redisplay the form.
                    foreach (var message in reponse.Messages)
                    {
                        ModelState.AddModelError("errorService", message.Description);
                    }
                }
                else
                {
                    // Both dates use yyyyMMdd, so the extended end time does not change the file
                    // name.
                    var nomFichierExcel = $"Stats_{requete.DateDebut:yyyyMMdd}_{requete.DateFin:yyyyMMdd}.xlsx";
                    return RetournerFichier(reponse.Donnees, nomFichierExcel, TypeFichierTelechargement.Excel, true, false);
                }
            }

            // The network list is rebuilt before redisplay so the dropdown is filled on every
            // error path.
            model.ListeReseaux = _assembleurStatistiques.ObtenirListeReseaux();

            return View(model);
        }
    }
}
