/*
 * Shows the projection results table for the current policy, lets the user switch scenario by
 * ajax, and exports the table to Excel. AfficherResultat sets up the Resultats tab context and
 * checks the summary. If the check fails it sends the user back to the product page; otherwise it
 * runs the projection and renders scenario 0. ChangerScenario re-reads the view model for another
 * scenario and returns the table's HTML inside JSON. ExportToExcel asks the Excel service for a
 * workbook, with or without display rules, and returns it as a download named after the policy.
 * Every action that needs a policy id reads it from the current information service.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;

using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

using ShortBus;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Spreadsheets.Commands;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Filters;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.UI;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using ICotationSpecialePolice = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.ICotationSpecialePolice;
using IParticipation = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IParticipation;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    /// <summary>
    /// Contrôleur de Resultat
    /// </summary>
    [SessionState(System.Web.SessionState.SessionStateBehavior.Disabled)]
    [ExclurePlateformeFilter("1037400004", "1037400005", Order = 99)]
    [RoutePrefix("{lang}/Resultat/{policyId}")]
    public class ResultatController : BaseController
    {
        #region Variables privees
        /// <summary>
        /// Builds the results view model for a given policy and scenario number.
        /// </summary>
        private readonly ITableauResultat _bwTableauResultat;
        /// <summary>
        /// Produces the Excel document for the export action.
        /// </summary>
        private readonly IObtenirExcelTableauResultat _serviceExcel;
        #endregion


        #region Constructeurs
        /// <summary>
        /// Unlike the base calls in the other controllers, this one also passes
        /// OngletNavigation.Resultats to the base, along with the shared services.
        /// </summary>
        public ResultatController(IMediator mediator,
                                   ICurrentInformationService currentInformationService,
                                   IAssembleurRequete assembleurRequete,
                                   IProtection serviceProtection,
                                   IProduitPolice serviceProduitPolice,
                                   IProduitProtection serviceProduitProtection,
                                   IConfigurationProduit serviceConfigurationProduit,
                                   ICotationSpecialePolice serviceCotationSpecialePolice,
                                   IParticipation serviceParticipation,
                                   ISommaireHelper sommaireHelper,
                                   ITableauResultat bwTableauResultat,
                                   IObtenirExcelTableauResultat serviceExcel)
            : base(mediator, currentInformationService, serviceProtection,
                  serviceCotationSpecialePolice, assembleurRequete,
                  OngletNavigation.Resultats, serviceProduitPolice: serviceProduitPolice,
                    serviceProduitProtection: serviceProduitProtection, serviceConfigurationProduit:serviceConfigurationProduit,
                        sommaireHelper: sommaireHelper)
        {
            this._bwTableauResultat = bwTableauResultat;
            this._serviceExcel = serviceExcel;
        }
        #endregion


        #region Methodes
        /// <summary>
        /// Affichage d'une projection
        /// </summary>
        [HttpGet]
        [Route]
        public async Task<ActionResult> AfficherResultat()
        {
            // Read from the current information service even though the route prefix has a
            // {policyId} segment; no action parameter binds that segment.
            int policyId = _currentInformationService.GetPolicyId().Value;

            await InitialiserContexte(policyId, OngletNavigation.Resultats);

            // Order matters: the context is set first, then the summary is checked, and the
            // projection runs only when the check passes. A failed check redirects to
            // Produit/AfficherProduit without calculating anything.
            if (!await ValiderSommaire(policyId))
            {
                return RedirectToAction("AfficherProduit", "Produit");
            }

            await CalculerProjection(policyId);

            // Scenario 0 is what the first display shows; ChangerScenario passes whatever number
            // the client sends.
            ResultatViewModel projections = await _bwTableauResultat.ObtenirViewModel(policyId, 0);
            return View("Resultat", projections);
        }


        /// <summary>
        /// Afficher le popup des options d'exportation du tableau résultat.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> AfficherOptionsExportExcel()
        {
            // Returns only the options partial, with no model and no service call.
            return PartialView("_optionsExportExcelPartial");
        }

        /// <summary>
        /// Exporter le tableau résultat en fichier Excel
        /// </summary>
        [HttpGet]
        [OutputCache(Location = OutputCacheLocation.Client, Duration = 0)]
        [Route("ExportToExcel")]
        public async Task<ActionResult> ExportToExcel(bool toutesColonnes)
        {
            ExportToExcelCommandResponse excelReponse = await ObtenirFichierExcelAsync(toutesColonnes);
            // The download name is the policy id followed by .xlsx; for example, policy 4521 gives
            // 4521.xlsx.
            string nomFichierExcel = _currentInformationService.GetPolicyId().Value + ".xlsx";
            return RetournerFichier(excelReponse.ExcelDocument, nomFichierExcel, TypeFichierTelechargement.Excel);
        }

        [HttpGet]
        [Route("ChangerScenario")]
        public async Task<ActionResult> ChangerScenario(int scenario)
        {
            int policyId = _currentInformationService.GetPolicyId().Value;

            ResultatViewModel projections = await _bwTableauResultat.ObtenirViewModel(policyId, scenario);

            // The _Tableau partial is rendered to a string on the server so it can travel inside
            // JSON.
            string html = ViewHelper.RenderPartialView("PartialView", "~/Views/Resultat/_Tableau.cshtml", projections);

            JsonResult json = Json(new
            {
                TableauResultat = html
            });
            // The inner Json builds a JsonResult, and the outer Json serializes that JsonResult
            // object itself, so the HTML reaches the client under Data.TableauResultat. AllowGet
            // is required for a GET.
            return Json(json, JsonRequestBehavior.AllowGet);
        }

        private async Task<ExportToExcelCommandResponse> ObtenirFichierExcelAsync(bool toutesColonnes)
        {
            int policyId = _currentInformationService.GetPolicyId().Value;
            // toutesColonnes is inverted into AppliquerReglesAffichage: true turns the display
            // rules off, and false turns them on.
            return await _serviceExcel.ObtenirTableauResultat(new ObtenirExcelTableauResultatRequete() { PoliceId = policyId, AppliquerReglesAffichage = !toutesColonnes });
        }
        #endregion
    }
}
