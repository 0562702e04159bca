/*
 * Serves the report step of a policy in an MVC application: it shows the report page and its
 * configuration partials, saves report option changes and custom projection columns, and produces
 * illustration or commission PDFs for download. Most actions first establish the policy context
 * through the base controller, then build a RapportViewModel through ObtenirModel, which combines
 * the platform, the first protection's category and the stored report data. PDF generation takes
 * two requests: InitGenererRapport validates the projection and checks access, then returns the
 * URL of a GenererRapport action that streams the file. Option changes go through the mediator as
 * UpdateReportCommand and are also saved as user preferences for the current agent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using log4net;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Infrastructure;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Assembleur;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Common;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Reports.Commands;
using FendeVan.Core.Workflows.Agents.Common;
using ShortBus;
using static FendeVan.Clients.Quanedor.Core.Infrastructure.Securite.Autorisation;
using IIllustration = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration;
using IIllustrationWorkflow = FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface.IIllustration;
using ReportOption = FendeVan.Clients.Quanedor.Web.Models.ReportOption;
using ReportOptionEnum = FendeVan.Clients.Quanedor.Web.Types.UIEnums.ReportOption;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using RapportViewModel = FendeVan.Clients.Quanedor.Web.Models.RapportViewModel;
using UpdateReportCommand = FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.UpdateReportCommand;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    using Notifications = FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR.Notifications;
    /// <summary>
    /// With session state disabled, the framework does not serialize this controller's requests
    /// from the same session, and the actions cannot read or write Session; per-request data
    /// travels through HttpContext.Items instead.
    /// </summary>
    [SessionState(System.Web.SessionState.SessionStateBehavior.Disabled)]
    public class RapportController : BaseController
    {
        /// <summary>
        /// Members such as _mediator, _currentInformationService, _serviceProtection and
        /// _serviceCotationSpecialePolice are not declared here, so they come from BaseController
        /// and are filled by its constructor.
        /// </summary>
        private readonly IIllustration _serviceIllustration;
        private readonly IRapport _bwRapport;
        private readonly IRapportViewModel _assembleurRapport;

        private readonly IOutilsEstObsolete _outilsEstObsolete;

        private readonly IProjection _serviceProjection;
        private readonly IProjectionPersonnalisee _businessWorkflowProjectionPersonnalisee;
        private readonly IIllustrationWorkflow _illustration;


        /// <summary>
        /// Passes OngletNavigation.Rapport as this controller's tab to the base constructor and
        /// keeps only the services the report actions need beyond what the base already holds.
        /// </summary>
        public RapportController(
            IMediator mediator,
            ICurrentInformationService currentInformationService,
            IProtection serviceProtection,
            ICotationSpecialePolice serviceCotationSpecialePolice,
            IIllustration serviceIllustration,
            IAssembleurRequete assembleurRequete,
            IRapportViewModel assembleurRapport,
            IReportInformation assembleurReportInformation,
            IRapport bwRapport,
            IOutilsEstObsolete outilsEstObsolete,
            IProduitPolice serviceProduitPolice,
            IProduitProtection serviceProduitProtection,
            IConfigurationProduit serviceConfigurationProduit,
            IProjectionPersonnalisee businessWorkflowProjectionPersonnalisee,
            IProjection serviceProjection,
            ISommaireHelper sommaireHelper,
            IIllustrationWorkflow illustration)
            : base(mediator, currentInformationService, serviceProtection,
                  serviceCotationSpecialePolice, assembleurRequete,
                  OngletNavigation.Rapport, serviceProduitPolice,
                  serviceProduitProtection, serviceConfigurationProduit, sommaireHelper)
        {
            _serviceIllustration = serviceIllustration;
            _assembleurRapport = assembleurRapport;
            _bwRapport = bwRapport;
            _outilsEstObsolete = outilsEstObsolete;
            _businessWorkflowProjectionPersonnalisee = businessWorkflowProjectionPersonnalisee;
            _serviceProjection = serviceProjection;
            _illustration = illustration;
        }

        [HttpGet, Route("{lang}/Rapport/{policyId}")]
        public async Task<ActionResult> AfficherRapport(int policyId, int? rapportId)
        {

            // The context is set here for the Resultats tab, and ObtenirModel sets it again for
            // the Rapport tab before the model is built.
            await InitialiserContexte(policyId, OngletNavigation.Resultats);

            // An invalid summary sends the user back to the product page before any projection
            // work is done.
            if (!await ValiderSommaire(policyId))
            {
                return RedirectToAction("AfficherProduit", "Produit");
            }

            // Only policies that already have custom columns pay for this step: the projection is
            // recalculated first and only then are obsolete columns removed, so both happen before
            // ObtenirModel reads the report data.
            if (_serviceProjection.ColonnesPersonnaliseesExistent(policyId).Donnees)
            {
                await CalculerProjection(policyId);
                await _serviceProjection.SupprimerColonnesProjectionsObsoletes(new SupprimerColonnesProjectionsObsoletesRequete { PoliceId = policyId });
            }

            var model = await ObtenirModel(policyId);

            return View("_RapportPartial", model);
        }

        [HttpPost, Route("{lang}/Rapport/{policyId}/InitGenererRapport")]
        public async Task<ActionResult> InitGenererRapport(int policyId, TypesRapport typeRapport, string connectionId, string langueRapport)
        {
            await InitialiserContexte(policyId, OngletNavigation.Produits);

            // ActualiserSommaire is always the first callback, so on failure the client refreshes
            // the summary and then receives the pending notifications.
            var reponseCallbacks = new List<CallbackInfo>
            {
                new CallbackInfo{Nom = "ActualiserSommaire"}
            };

            // A failed projection check returns success = false with HTTP 200 and no file URL, so
            // the client has to read the success flag rather than the status code.
            var validerProjection = await _illustration.ValiderProjection(policyId, "PoliceNeContientPasDeProjectionPersoRapport");

            if (!validerProjection)
            {
                reponseCallbacks.AddRange(Notifications.Obtenir());
                return Json(new { success = false, notifications = reponseCallbacks }, JsonRequestBehavior.AllowGet);
            }


            string action;
            switch (typeRapport)
            {
                case TypesRapport.Illustration:
                    action = "GenererRapportIllustration";
                    break;
                case TypesRapport.Commission:
                    // Commission reports are refused to the listed networks here and again in
                    // GenererRapportCommission, because the download URL can be requested directly
                    // without passing through this action.
                    if (AppartientAuReseaux(new[] { "1", "7", "9" }))
                    {
                        return new HttpUnauthorizedResult();
                    }

                    action = "GenererRapportCommission";
                    break;
                default:
                    // Any TypesRapport value other than Illustration or Commission throws instead
                    // of returning JSON.
                    throw new ArgumentException("reportType");
            }
            // Builds an absolute URL with the request's scheme; for example, an Illustration
            // request for policy 42 yields a fileUri to GenererRapportIllustration carrying
            // policyId 42 and langueRapport, which the client then opens to download the PDF.
            var result = new { success = true, fileUri = Url.Action(action, "Rapport", new { policyId, langueRapport }, Request.Url.Scheme) };
            return Json(result, JsonRequestBehavior.AllowGet);

        }

        [HttpGet, Route("Rapport/{policyId}/GenererRapportIllustration")]
        public async Task<ActionResult> GenererRapportIllustration(int policyId, string langueRapport)
        {
            // The special-rating flag decides whether the produced PDF stays editable.
            var reponse = (await _serviceCotationSpecialePolice.ObtenirCotationsSpecialesPolice(new ObtenirCotationSpecialePoliceRequete
            {
                PoliceId = policyId
            })).Donnees;

            // HttpContext.Items lasts only for the current request, so these flags must be set
            // before the mediator call to be visible to anything that runs during it.
            HttpContext.Items["LaisserPDFModifiable"] = reponse.EstCotationSpeciale;
            HttpContext.Items["AppelObtenirExigences"] = true;
            HttpContext.Items["CalculProjection"] = true;
            var resultat = await _mediator.RequestThrowAsync(new CreerRapportIllustrationCommand { PolicyId = policyId });
            HttpContext.Items["AppelObtenirExigences"] = false;

            // Only the exact string "Francais" selects fr-CA; any other value, including null or
            // "francais", yields en-CA and so an English file name.
            string langueUtilisee = langueRapport == "Francais" ? "fr-CA" : "en-CA";
            var nomRapport = await _bwRapport.ObtenirNomRapport(policyId, "I", langueUtilisee);
            var nomFichier = string.Format("{0}.pdf", nomRapport);

            // The file name comes from the report name with ".pdf" appended, and the bytes are
            // taken from the command result's FichierPDF.
            return RetournerFichier(resultat.Data.FichierPDF,
                nomFichier, TypeFichierTelechargement.Pdf);
        }

        [HttpGet, Route("Rapport/{policyId}/GenererRapportCommission")]
        public async Task<ActionResult> GenererRapportCommission(int policyId, string langueRapport)
        {
            if (AppartientAuReseaux(new[] { "1", "7", "9" }))
            {
                return new HttpUnauthorizedResult();
            }

            // Same sequence as the illustration download, but with the commission flag in Items,
            // the CreerRapportCommissionCommand and the "C" report name code.
            var reponse = (await _serviceCotationSpecialePolice.ObtenirCotationsSpecialesPolice(new ObtenirCotationSpecialePoliceRequete
            {
                PoliceId = policyId
            })).Donnees;

            HttpContext.Items["LaisserPDFModifiable"] = reponse.EstCotationSpeciale;
            HttpContext.Items["AppelRapportcommission"] = true;
            HttpContext.Items["CalculProjection"] = true;

            var resultat = await _mediator.RequestThrowAsync(new CreerRapportCommissionCommand { PolicyId = policyId });

            string langueUtilisee = langueRapport == "Francais" ? "fr-CA" : "en-CA";
            var nomRapport = await _bwRapport.ObtenirNomRapport(policyId, "C", langueUtilisee);
            var nomFichier = string.Format("{0}.pdf", nomRapport);

            return RetournerFichier(resultat.Data.FichierPDF,
                nomFichier, TypeFichierTelechargement.Pdf);
        }

        [HttpPost, Route("{lang}/Rapport/{policyId}/RapportOptionFieldChange")]
        public async Task<ActionResult> RapportOptionFieldChange(FieldChangeInputModel fieldChangeModel)
        {
            var agentInformation = _currentInformationService.GetCurrentAgentSync();
            // GetPolicyId().Value throws InvalidOperationException when no policy is current, so
            // this action depends on an earlier request having set the context.
            var policyId = _currentInformationService.GetPolicyId().Value;
            // The policy is marked obsolete before anything is saved, so the change is flagged
            // even if a later update throws.
            _outilsEstObsolete.RendreObsolete(policyId);
            // A non-null result means the field belongs to a radio-button group, and all of the
            // group's options must be rewritten together.
            var groupeOptions = await ObtenirGroupeOption(policyId, fieldChangeModel.FieldName);
            UpdateReportCommand updateReportCommand;

            if (groupeOptions != null)
            {
                // One command object is mapped once and then changed on each pass, so each
                // option's fields and its single ReportOptions entry are reset before it is sent.
                updateReportCommand = Mapper.Map<FieldChangeInputModel, UpdateReportCommand>(fieldChangeModel);

                foreach (var option in groupeOptions)
                {
                    string fieldName = option.ReportOptionField.ToString();

                    updateReportCommand.FieldName = fieldName;
                    updateReportCommand.ModelFieldName = fieldName;
                    // Exactly one option in the group ends up true; with options A, B and C in one
                    // group and B changed, the loop sends A=false, B=true and C=false, whatever
                    // value the client posted.
                    updateReportCommand.FieldValue = fieldName == fieldChangeModel.FieldName;
                    updateReportCommand.ReportInformation.ReportOptions.Clear();
                    updateReportCommand.ReportInformation.ReportOptions.Add(new ReportOptionInformationValue<bool>
                    {
                        ReportOptionKey = fieldName,
                        Value = fieldName == fieldChangeModel.FieldName
                    });

                    await _mediator.RequestThrowAsync(updateReportCommand);
                    // The preference is saved with the bool's ToString, "True" or "False";
                    // fieldChangeModel.EntityId.Value throws if the client sent no entity id.
                    await _serviceIllustration.ActualiserPreferenceUtilisateur(new ActualiserPreferenceUtilisateurRequete
                    {
                        agentId = agentInformation.AgentId,
                        reportId = fieldChangeModel.EntityId.Value,
                        reportOptionKey = fieldName,
                        valeur = updateReportCommand.FieldValue.ToString()
                    });
                }
            }
            else
            {
                // Options that are not part of a group are saved with the value the client posted,
                // as a single command and a single preference.
                updateReportCommand = Mapper.Map<FieldChangeInputModel, UpdateReportCommand>(fieldChangeModel);

                await _mediator.RequestThrowAsync(updateReportCommand);
                await _serviceIllustration.ActualiserPreferenceUtilisateur(new ActualiserPreferenceUtilisateurRequete
                {
                    agentId = agentInformation.AgentId,
                    reportId = fieldChangeModel.EntityId.Value,
                    reportOptionKey = fieldChangeModel.FieldName,
                    valeur = updateReportCommand.FieldValue.ToString()
                });
            }

            var json = new { success = true, notifications = Notifications.Obtenir() };

            return Json(json, JsonRequestBehavior.AllowGet);
        }

        [HttpPost, Route("{lang}/Rapport/{policyId}/RapportFieldChange")]
        public async Task<ActionResult> RapportFieldChange(FieldChangeInputModel fieldChangeModel)
        {

            // Unlike RapportOptionFieldChange, this neither marks the policy obsolete nor saves a
            // user preference; it only sends the mapped command.
            var updateReportCommand = Mapper.Map<FieldChangeInputModel, UpdateReportCommand>(fieldChangeModel);

            await _mediator.RequestThrowAsync(updateReportCommand);

            var json = new { success = true, notifications = Notifications.Obtenir() };

            return Json(json, JsonRequestBehavior.AllowGet);
        }

        public async Task<ActionResult> AfficherProjectionPersonnalisee(int plateforme)
        {
            var policyId = _currentInformationService.GetPolicyId().Value;
            // The projection is recalculated before the view model is read, so the configuration
            // partial reflects current values for the given platform.
            await CalculerProjection(policyId);

            var viewModel = await _businessWorkflowProjectionPersonnalisee.ObtenirViewModel(policyId, plateforme);

            return PartialView("_RapportConfigurationProjectionPersonnalisee", viewModel);
        }

        [HttpPost, Route("{lang}/Rapport/{policyId}/SauvegarderProjectionPersonnalisee")]
        public async Task<ActionResult> SauvegarderProjectionPersonnalisee(string[] colonnes)
        {
            var policyId = _currentInformationService.GetPolicyId().Value;

            var listeColonnes = new List<ColonneSauvegardee>();

            // The position in the posted array becomes the saved order starting at 1; for example,
            // ["12","5","30"] becomes (Ordre 1, Id 12), (Ordre 2, Id 5) and (Ordre 3, Id 30). A
            // non-numeric entry makes int.Parse throw before anything is saved.
            for (int i = 0; i < colonnes.Count(); i++)
            {
                listeColonnes.Add(new ColonneSauvegardee
                {
                    Ordre = i + 1,
                    Id = int.Parse(colonnes[i])
                });
            }

            await _serviceProjection.EnregistrerColonnesProjection(new EnregistrerColonnesProjectionRequete
            {
                PoliceId = policyId,
                ColonnesSauvegardees = listeColonnes
            });

            var json = new
            {
                success = true,
                notifications = Notifications.Obtenir()
            };

            return Json(json, JsonRequestBehavior.AllowGet);
        }

        [HttpGet, Route("{lang}/Rapport/{policyId}/AfficherConfiguration")]
        public async Task<ActionResult> AfficherConfiguration(int policyId, string IPA_Rapport, string IPA_Groupe)
        {
            RapportViewModel model = await ObtenirModel(policyId);
            // The group and report identifiers are passed to the partial unchanged through
            // ViewBag.
            ViewBag.IPA_Rapport = IPA_Rapport;
            ViewBag.IPA_Groupe = IPA_Groupe;

            return PartialView("_RapportConfigurationPartial", model);
        }

        /// <summary>
        /// Returns the options that share the changed field's radio-button group, or null when the
        /// name does not parse as a ReportOptionEnum member, no option matches it, the option has
        /// no group, or its group type is not RadioButton.
        /// </summary>
        private async Task<IEnumerable<ReportOption>> ObtenirGroupeOption(int policyId, string fieldName)
        {
            // Builds the full view model just to read its options, so it also re-runs the context
            // setup and the service calls in ObtenirModel.
            var model = await ObtenirModel(policyId);
            ReportOption option;

            // This Enum.TryParse overload is case-sensitive and also accepts numeric strings that
            // match an underlying value.
            if (Enum.TryParse<ReportOptionEnum>(fieldName, out ReportOptionEnum fieldEnum))
            {
                option = model.ReportOptions.FirstOrDefault(x => x.ReportOptionField == fieldEnum);

                if (!string.IsNullOrEmpty(option?.IPA_Groupe) && option.IPA_TypeGroupe == (int)OptionGroupType.RadioButton)
                {
                    // The returned sequence is lazy and includes the changed option itself; the
                    // caller enumerates it once inside its loop.
                    return model.ReportOptions.Where(x => x.IPA_Groupe == option.IPA_Groupe && x.IPA_TypeGroupe
                            == option.IPA_TypeGroupe);
                }
            }

            return null;
        }

        private async Task<RapportViewModel> ObtenirModel(int policyId)
        {
            // Every caller gets the Rapport tab context here, even after setting a different tab
            // earlier in the same request.
            await InitialiserContexte(policyId, OngletNavigation.Rapport);

            var plateforme = await _serviceIllustration.ObtenirPlateforme(policyId);

            var codeProduit = await _serviceProtection.ObtenirProtections(new VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ObtenirProtectionsRequete { PoliceId = policyId });

            // Report data is requested for the current agent, so the assembled options reflect
            // that agent's saved preferences.
            var retourServiceObtenirRapports = await _serviceIllustration.ObtenirRapport(new ObtenirRapportRequete { PoliceId = policyId, CodeAgent = _currentInformationService.GetCurrentAgentSync().AgentId });

            // Only the first protection's category is used, converted through int to a string (a
            // category whose int value is 3 becomes "3"); First throws if the policy has no
            // protections.
            return _assembleurRapport.AssemblerRapport(retourServiceObtenirRapports.Donnees, plateforme, ((int)codeProduit.Donnees.First().CategorieId).ToString());
        }
    }
}
