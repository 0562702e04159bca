/*
 * Serves the product tab of a policy page: one GET action renders the whole page, and the other
 * actions each take one edited field or one add/remove request from the browser and return JSON.
 * Most actions first pass the current policy id, read from the current information service,
 * together with the referenced coverage, insured or policy id to EntiteAutorisation. They then
 * hand the change to a workflow, an assembler-built service request or a mediator query. Nearly
 * every JSON answer carries callbacks from Notifications.Obtenir, always called after the change
 * has been awaited. Shared collaborators such as the mediator, the request assembler and the
 * protection service live in BaseController, and a few actions branch on the policy's Plateforme
 * string to choose which partial views to render.
 */
using VALVIVIO.IPA.Core;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Net.Mail;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using ShortBus;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessComponent;
using FendeVan.ReportingServices;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2;
using FendeVan.Core.Workflows.Validation.Queries;
using FendeVan.Core.Workflows.Illustration.Commands;
using System;
using FendeVan.Core.Workflows;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Core;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using CoverageProductCode = FendeVan.Core.Models.Constants.CoverageProductCode;
using FendeVan.Core.Models;
using AutoMapper;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;
using System.ComponentModel.DataAnnotations;
using FendeVan.Clients.Quanedor.Web.Models.InputModels;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete;
using IAssure = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IAssure;
using IOption = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IOption;
using ProtectionViewModel = FendeVan.Clients.Quanedor.Web.Models.ProtectionViewModel;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    using Notifications = FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR.Notifications;

    /// <summary>
    /// Every action sits under a language segment and a policy id segment. The actions take the
    /// policy id from the current information service rather than binding this segment; some input
    /// models also carry their own PolicyId.
    /// </summary>
    [RoutePrefix("{lang}/Produit/{policyId}")]
    public class ProduitController : BaseController
    {
        #region variables & constructor

        /// <summary>
        /// Web-side product workflow used to build the page view model, the avenant lists, the
        /// guarantees and the professional information, and to update the permanent extra premium.
        /// </summary>
        private readonly FendeVan.Clients.Quanedor.Web.BusinessWorkflow.IProduit _produitBusinessWorkflowWeb;
        private readonly IAssure _serviceAssure;
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration _serviceIllustration;
        /// <summary>
        /// Web-side protection workflow that applies protection field edits, replaces insureds, and
        /// creates or deletes protections, prestations and health care protections.
        /// </summary>
        private readonly FendeVan.Clients.Quanedor.Web.BusinessWorkflow.IProtection _businessWorkflowProtection;
        private readonly FendeVan.Clients.Quanedor.Web.Assembleurs.IProtectionViewModel _assembleurProtection;
        private readonly IGarantie _serviceGarantie;
        private readonly IOption _serviceOption;
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IParticipation _serviceVieParticipation;
        private readonly IProduitGarantie _serviceProduitGarantie;
        /// <summary>
        /// Guarantee and avenant workflows return a complete ActionResult, so the actions that use
        /// them pass that result straight through.
        /// </summary>
        private readonly IGarantieWorkflow _workflowGarantie;
        private readonly FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface.IPolice _police;
        private readonly IAvenantWorkflow _workflowAvenant;

        /// <summary>
        /// The dependencies shared with other tabs go to BaseController, with
        /// OngletNavigation.Produits fixing which navigation tab this controller represents; the
        /// rest are kept in readonly fields for the actions below.
        /// </summary>
        public ProduitController(IMediator mediator,
                                 ICurrentInformationService currentInformationService,
                                 VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection serviceProtection,
                                 VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IOption serviceOption,
                                 FendeVan.Clients.Quanedor.Web.BusinessWorkflow.IProduit businessWorkflowProduit,
                                 FendeVan.Clients.Quanedor.Web.BusinessWorkflow.IProtection businessWorkflowProtection,
                                 FendeVan.Clients.Quanedor.Web.Assembleurs.IAssembleurRequete assembleurRequete,
                                 VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration serviceIllustration,
                                 VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.ICotationSpecialePolice serviceCotationSpecialePolice,
                                 VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IParticipation serviceVieParticipation,
                                 FendeVan.Clients.Quanedor.Web.Assembleurs.IProtectionViewModel assembleurProtection,
                                 VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IAssure serviceAssure,
                                 VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitPolice serviceProduitPolice,
                                 VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitProtection serviceProduitProtection,
                                 VALVIVIO.IPA.Service.Produit.Interface.Service.IConfigurationProduit serviceConfigurationProduit,
                                 VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitGarantie serviceProduitGarantie,
                                 FendeVan.Clients.Quanedor.Web.Helper.ISommaireHelper sommaireHelper,
                                 IGarantie serviceGarantie,
                                 IAvenantWorkflow workflowAvenant,
                                 IGarantieWorkflow workflowGarantie,
                                 FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface.IPolice police)
            : base(mediator, currentInformationService, serviceProtection, serviceCotationSpecialePolice, assembleurRequete, OngletNavigation.Produits, serviceProduitPolice, serviceProduitProtection, serviceConfigurationProduit, sommaireHelper)
        {
            _produitBusinessWorkflowWeb = businessWorkflowProduit;
            _businessWorkflowProtection = businessWorkflowProtection;
            _serviceAssure = serviceAssure;
            _serviceIllustration = serviceIllustration;
            _assembleurProtection = assembleurProtection;
            _serviceOption = serviceOption;
            _serviceVieParticipation = serviceVieParticipation;
            _serviceProduitGarantie = serviceProduitGarantie;
            _serviceGarantie = serviceGarantie;
            _workflowAvenant = workflowAvenant;
            _workflowGarantie = workflowGarantie;
            _police = police;
        }
        #endregion

        #region Démarrage éléments dynamiques

        /// <summary>
        /// Appelé lors de l'affichage de la page d'un produit
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route]
        public async Task<ActionResult> AfficherProduit()
        {
            int policeId = _currentInformationService.GetPolicyId().Value;


            // Awaited first, so the context for this policy and the product tab is set up before
            // the summary is refreshed and the view model is built.
            await InitialiserContexte(policeId, OngletNavigation.Produits);

            // The refresh result is kept because its validation messages are passed into
            // ObtenirSommaire below. The summary therefore has to be refreshed before it is read.
            var actualisation = await ActualiserSommaire(policeId);
            // ViewBag is handed to the workflow, which lets it add view data alongside the model
            // it returns for the Produit view.
            var model = await _produitBusinessWorkflowWeb.ObtenirViewModel(ViewBag);
            var sommaire = await ObtenirSommaire(policeId, actualisation.Data.ValidationMessages);
            ViewBag.policyId = policeId;
            ViewBag.Sommaire = sommaire;
            return View("Produit", model);
        }

        #endregion

        /// <summary>
        /// Met à jour un champ de protection
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("FieldChangeProtection")]
        public async Task<ActionResult> FieldChangeProtection(FieldChangeInputModel fieldChangeModel)
        {
            // Access is checked against EntityId before any change is made, so a rejected check
            // stops the request before ModifierProtection runs.
            EntiteAutorisation.VerifierAccesCoverage(_currentInformationService.GetPolicyId().Value, fieldChangeModel.EntityId.Value);

            await _businessWorkflowProtection.ModifierProtection(fieldChangeModel);

            var html = string.Empty;
            // Only for this Plateforme value is the avenant list rebuilt and rendered to HTML
            // after the change, so the client can replace its avenant section. For every other
            // value, html stays empty.
            if (fieldChangeModel.Plateforme == "1037400005")
            {
                // The avenants are looked up by EntityId when it is set, and by ProtectionId
                // otherwise.
                var avenants = await _produitBusinessWorkflowWeb.ObtenirAvenants(fieldChangeModel.PolicyId, fieldChangeModel.EntityId ?? fieldChangeModel.ProtectionId, fieldChangeModel.Plateforme);
                html = RenderPartialViewToString("~/Views/Produit/Avenant/_Avenants.cshtml", avenants);
            }

            // Collected after the change has been awaited, so the callbacks reflect the protection
            // update just applied.
            var callbacks = Notifications.Obtenir();

            return Json(new { success = true, html, callbacks }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Méthode appelée pour remplacer l'assuré d'une protection
        /// </summary>
        [HttpPost]
        [Route("RemplacerAssure")]
        public async Task<ActionResult> RemplacerAssure(FieldChangeInputModel fieldChangeModel)
        {
            // Checked against the entity being edited before the insured is replaced.
            EntiteAutorisation.VerifierAccesCoverage(_currentInformationService.GetPolicyId().Value, fieldChangeModel.EntityId.Value);

            await _businessWorkflowProtection.RemplacerAssure(fieldChangeModel);

            var callbacks = Notifications.Obtenir();
            var result = new { success = true, callbacks };
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Met à jour un champ d'assure
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("FieldChangeAssure")]
        public async Task<ActionResult> FieldChangeAssure(FieldChangeInputModel fieldChangeModel)
        {
            // Unlike the protection edit, this check uses ProtectionId, the protection the insured
            // belongs to, rather than EntityId.
            EntiteAutorisation.VerifierAccesCoverage(_currentInformationService.GetPolicyId().Value, fieldChangeModel.ProtectionId);


            // The assembler turns the generic field change into the typed request that the insured
            // service expects.
            IModifierAssureRequete requete = _assembleurRequete.AssemblerModifierAssureRequete(fieldChangeModel);
            await _serviceAssure.ModifierAssure(requete);


            var callbacks = Notifications.Obtenir();
            var result = new { success = true, callbacks };
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Met à jour un champ de la police
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("FieldChangePolice")]
        public async Task<ActionResult> FieldChangePolice(FieldChangeInputModel fieldChangeModel)
        {
            // The whole change, including any checks it needs, is left to the policy workflow;
            // this action only adds the callbacks.
            await _police.Modifier(fieldChangeModel);

            var callbacks = Notifications.Obtenir();
            var result = new { success = true, callbacks };
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Met à jour le champ de la surprime permanente
        /// </summary>
        /// <param name="fieldChangeModel"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("FieldChangeSurprimePerm")]
        public async Task<ActionResult> FieldChangeSurprime(FieldChangeInputModel fieldChangeModel)
        {
            // Access is checked on the protection carrying the extra premium before the workflow
            // updates it.
            EntiteAutorisation.VerifierAccesCoverage(_currentInformationService.GetPolicyId().Value, fieldChangeModel.ProtectionId);

            await _produitBusinessWorkflowWeb.MettreAJourSurprime(fieldChangeModel);
            var callbacks = Notifications.Obtenir();
            var result = new { success = true, callbacks };
            return Json(result, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Méthode appelée lors de la modification d'un champ d'un bénéfice optionnel (garantie optionnel)
        /// </summary>
        [HttpPost]
        [Route("FieldChangeOptionalBenefit")]
        public async Task<ActionResult> FieldChangeOptionalBenefit(FieldChangeInputModel fieldChangeModel)
        {
            // A ClientId of 0 means no insured was sent, so the insured check is skipped rather
            // than run against id 0.
            if (fieldChangeModel.ClientId != 0)
            {
                EntiteAutorisation.VerifierAccesInsured(_currentInformationService.GetPolicyId().Value, fieldChangeModel.ClientId);
            }

            // RootCovOptionId arrives as a string. int.Parse throws on a non-numeric value, so a
            // malformed id fails the request before any change.
            if (!string.IsNullOrEmpty(fieldChangeModel.RootCovOptionId))
            {
                EntiteAutorisation.VerifierAccesCoverage(_currentInformationService.GetPolicyId().Value, int.Parse(fieldChangeModel.RootCovOptionId));
            }

            // When Selected is set to anything other than "true" (for example "false") and an
            // entity id is present, the existing coverage named by EntityId is also checked.
            // Selecting with "true" skips this check.
            if (fieldChangeModel.FieldName == "Selected" && fieldChangeModel.FieldValue != "true" && fieldChangeModel.EntityId.HasValue)
            {
                EntiteAutorisation.VerifierAccesCoverage(_currentInformationService.GetPolicyId().Value, fieldChangeModel.EntityId.Value);
            }

            // The guarantee workflow builds the response itself, so the JSON shape for this field
            // comes from there.
            return await _workflowGarantie.ModifierGarantie(fieldChangeModel);

        }

        /// <summary>
        /// Méthode appelée lors de la modification d'un champ d'un avenant (garantie optionnel avec une relation 1 à N avec la police)
        /// </summary>
        /// <param name="fieldChangeModel"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("FieldChangeAvenant")]
        public async Task<ActionResult> FieldChangeAvenant(FieldChangeInputModel fieldChangeModel)
        {
            // The avenant workflow applies the change and builds the full response.
            return await _workflowAvenant.ModifierAvenant(fieldChangeModel);

        }

        /// <summary>
        /// Méthode appelée lors de la modification d'un champ de la participation vie entière
        /// </summary>
        [HttpPost]
        [Route("FieldChangeVieParticipante")]
        public async Task<ActionResult> FieldChangeVieParticipante(FieldChangeInputModel fieldChangeModel)
        {
            // The assembler maps the field change into a participation update request for the
            // whole-life participation service.
            MettreAJourParticipationRequete requete = _assembleurRequete.AssemblerModifierVieParticipationRequete(fieldChangeModel);
            var resultats = await _serviceVieParticipation.MettreAJourParticipation(requete);

            var callbacks = Notifications.Obtenir();
            // Unlike the other actions, success here reports the service's own EstSucces instead
            // of a fixed true.
            return Json(new { success = resultats.EstSucces, callbacks }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Replaces the option on a protection with the option for the given product code.
        /// </summary>
        [HttpPost]
        [Route("ModifierOption")]
        public async Task<ActionResult> ModifierOption(int? ProtectionId, CoverageProductCode? ProductCode)
        {
            // The coverage check runs only when a protection id is supplied.
            if (ProtectionId != null)
                EntiteAutorisation.VerifierAccesCoverage(_currentInformationService.GetPolicyId().Value, ProtectionId.Value);

            await _serviceOption.RemplacerOption(new RemplacerOptionRequete { CodeProduit = ProductCode.Value, ProtectionId = ProtectionId.Value });

            var callbacks = Notifications.Obtenir();
            // JsonRequestBehavior is left at its default, which MVC accepts because this action is
            // POST only.
            return Json(new { success = true, callbacks });
        }

        [HttpPost]
        [Route("FieldChangeOption")]
        public async Task<ActionResult> FieldChangeOption(FieldChangeInputModel fieldChangeModel)
        {
            // Both the insured and the protection are checked before either branch below runs.
            EntiteAutorisation.VerifierAccesInsured(_currentInformationService.GetPolicyId().Value, fieldChangeModel.ClientId);
            EntiteAutorisation.VerifierAccesCoverage(_currentInformationService.GetPolicyId().Value, fieldChangeModel.ProtectionId);

            // aEteModifie tells the client whether the field name was one this action handles;
            // montantOption stays null unless the amount is recalculated, and html is always
            // returned empty.
            bool aEteModifie = false;
            int? montantOption = null;
            var html = "";

            // Selectionne toggles the option: "true" adds it and any other value removes it.
            if (fieldChangeModel.FieldName == "Selectionne")
            {
                aEteModifie = true;
                if (fieldChangeModel.FieldValue == "true")
                {
                    // UniqueIdentifier holds the product code as an integer string. ProtectionId
                    // is used as the parent protection, so the new option is attached under the
                    // protection the user is editing.
                    var ajouterProtectionRequete = new AjouterOptionRequete
                    {
                        AssureId = fieldChangeModel.ClientId,
                        CodeProduit = (CoverageProductCode)Int32.Parse(fieldChangeModel.UniqueIdentifier),
                        PoliceId = fieldChangeModel.PolicyId,
                        ProtectionParentId = fieldChangeModel.ProtectionId,
                        TypeProduit = CoverageType.Option,
                        ExecuterNotification = true
                    };

                    await _serviceOption.AjouterOption(ajouterProtectionRequete);
                }
                else
                {
                    // When removing, the same ProtectionId field names the option's own protection
                    // rather than its parent.
                    var supprimerOptionRequeteOption = new SupprimerOptionRequete
                    {
                        ProtectionId = fieldChangeModel.ProtectionId,
                        EffectuerNotification = true

                    };

                    await _serviceOption.SupprimerOption(supprimerOptionRequeteOption);
                }
            }

            //ON met a jour le montant reel de l'option
            if (fieldChangeModel.FieldName == "MontantOption" || fieldChangeModel.FieldName == "SurprimePermanante")
            {
                aEteModifie = true;
                // The modified protection returned by the service drives the recalculation that
                // follows.
                var protection = await _serviceOption.ModifierOption(_assembleurRequete.AssemblerModifierOptionRequete(fieldChangeModel));
                // The policy's product code and the option's product code and special-quotation
                // flag select the guarantee parameters needed to assemble the option view model.
                var policeInfo = _serviceIllustration.ObtenirPolice(fieldChangeModel.PolicyId).Donnees;
                var garantieParam = _serviceProduitGarantie.ObtenirIPAGarantieComp(policeInfo.PolicyProductCode, protection.Donnees.ProductCode, protection.Donnees.EstCotationSpeciale).Donnees;
                var protectionViewModel = _assembleurProtection.AssemblerOption(protection.Donnees, garantieParam, false, true);
                // The amount comes from the assembled view model rather than from the request, so
                // the client shows the recalculated value.
                montantOption = protectionViewModel.MontantOption;

            }

            var callbacks = Notifications.Obtenir();
            return Json(new { aEteModifie, montantOption, html, callbacks });
        }

        /// <summary>
        /// Ajoute une nouvelle protection
        /// </summary>
        [HttpGet]
        [Route("AjouterProtection")]
        public async Task<ActionResult> AjouterProtection(string connectionId, string ClientId)
        {
            var policyId = _currentInformationService.GetPolicyId().Value;
            // The policy is loaded before anything is created, so CompteurProtections below still
            // holds the count from before this addition. A value of 0 means the new protection is
            // the first one.
            var police = _serviceIllustration.ObtenirPolice(policyId).Donnees;
            // These ViewBag values feed the partial views rendered in each branch. The platform
            // enum is parsed from PolicyProductCode, while the branching uses the separate
            // Plateforme string.
            ViewBag.NbProtection = _serviceProtection.ObtenirNombreProtectionsSurPolice(policyId).Donnees;
            ViewBag.EstCotationSpeciale = police.EstCotationSpeciale;
            ViewBag.policyId = policyId;
            ViewBag.Plateforme = (PlateFormeProduit)Int32.Parse(police.PolicyProductCode);

            // For this platform a prestation is created for the given client, and the protection,
            // professional information and avenant sections are rendered only for the first
            // protection.
            if (police.Plateforme == "1037400004")
            {
                var prestation = await _businessWorkflowProtection.CreerPrestation(policyId, ClientId);
                ProtectionViewModel protection = new ProtectionViewModel();
                List<AvenantViewModel> avenants = new List<AvenantViewModel>();
                RenseignementsProfessionnelsViewModel renseignementsProfessionnels = new RenseignementsProfessionnelsViewModel();

                // These are filled only for the first protection. Otherwise the empty instances
                // are never rendered, because the matching JSON fields become empty strings.
                if (police.CompteurProtections == 0)
                {
                    protection = await _businessWorkflowProtection.ObtenirViewModel(prestation.ProtectionId);
                    // Professional information is fetched in the two-letter language of the
                    // current culture.
                    renseignementsProfessionnels = _produitBusinessWorkflowWeb.ObtenirRenseignementsProfessionnels(policyId, police.Plateforme, FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers.LocalizationHelper.GetTwoLetterLanguageFromCulture());
                    avenants = await _produitBusinessWorkflowWeb.ObtenirAvenants(policyId, prestation.ProtectionId, police.Plateforme);
                    ViewBag.Famille = protection.FamilleSelectionnee;
                }
                var json = new
                {
                    success = true,
                    htmlPrestation = RenderPartialViewToString("~/Views/Produit/Prestation_Invalidite.cshtml", prestation),
                    htmlState = police.CompteurProtections > 0 ? "" : RenderPartialViewToString("~/Views/Produit/Protection_Invalidite.cshtml", protection) + RenderPartialViewToString("_RenseignementsProfessionnels", renseignementsProfessionnels),
                    htmlAvenant = police.CompteurProtections > 0 ? "" : RenderPartialViewToString("~/Views/Produit/Avenant/_Avenant.cshtml", avenants),
                    callbacks = Notifications.Obtenir()
                };
                return Json(json, JsonRequestBehavior.AllowGet);
            }
            else if (police.Plateforme == "1037400005")
            {
                // For this platform, health care protections are created and the plan limits are
                // queried to decide whether the insured count has reached its maximum.
                var protections = await _businessWorkflowProtection.CreerProtectionSoinsSante(policyId, connectionId);

                var planLimitsInformation = await _mediator.RequestThrowAsync(new IPAPolicyLimitQuery { PolicyId = policyId });
                // True when either the insured maximum or the combined client and company maximum
                // is reached.
                ViewBag.NbAssuresMax = planLimitsInformation.Data.InsuredMaxReached || planLimitsInformation.Data.SumClientEntrepriseMaxReached;

                var optionnelBenefits = new OptionalBenefitsViewModel();
                // The guarantee grid is loaded and appended to the HTML only when the first
                // protection is added.
                if (police.CompteurProtections == 0)
                {
                    optionnelBenefits = await _produitBusinessWorkflowWeb.ObtenirGaranties(policyId);
                }

                var json = new
                {
                    success = true,
                    html = RenderPartialViewToString("~/Views/Produit/Protection_SoinsSante.cshtml", protections) + (police.CompteurProtections == 0 ? RenderPartialViewToString("_Garanties", optionnelBenefits) : ""),
                    callbacks = Notifications.Obtenir()
                };
                return Json(json, JsonRequestBehavior.AllowGet);
            }

            // Every other platform value creates a standard protection and renders it with the
            // generic Protection view.
            var nouvelleProtection = await _businessWorkflowProtection.CreerProtection(policyId, connectionId);
            {
                var json = new
                {
                    success = true,
                    html = RenderPartialViewToString("~/Views/Produit/Protection.cshtml", nouvelleProtection),
                    callbacks = Notifications.Obtenir()
                };
                return Json(json, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Supprime une nouvelle protection avec ses options
        /// </summary>
        [HttpGet]
        [Route("SupprimerProtection")]
        public async Task<ActionResult> SupprimerProtection(int protectionId, string connectionId)
        {

            // Access to the protection is checked before it is deleted.
            EntiteAutorisation.VerifierAccesCoverage(_currentInformationService.GetPolicyId().Value, protectionId);

            var policeId = _currentInformationService.GetPolicyId().Value;
            // The workflow deletes the protection together with its options.
            await _businessWorkflowProtection.SupprimerProtection(policeId, protectionId, connectionId, true);
            // The label is returned so the client can reset the section heading after the
            // deletion.
            var json = new { success = true, text = Labels.produits_protection, callbacks = Notifications.Obtenir() };
            return Json(json, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Ajoute un assuré à une protection
        /// </summary>
        [HttpGet]
        [Route("AjouterAssure")]
        public async Task<ActionResult> AjouterAssure(int coverageId, string connectionId)
        {
            // Access to the coverage is checked before an insured is added to it.
            EntiteAutorisation.VerifierAccesCoverage(_currentInformationService.GetPolicyId().Value, coverageId);

            var policeId = _currentInformationService.GetPolicyId().Value;
            // A field-change model is built with the fixed FieldName "AjouterAssure", so the
            // assembler can produce the request from the same shape that field edits use.
            var fieldChangeModel = new FieldChangeInputModel
            {
                ConnectionId = connectionId,
                EntityId = coverageId,
                FieldName = "AjouterAssure",
                PolicyId = policeId
            };
            IAjouterAssureRequete requete = _assembleurRequete.AssemblerAjouterAssureRequete(fieldChangeModel);
            await _serviceProtection.AjouterAssure(requete);
            var json = new
            {
                success = true,
                callbacks = Notifications.Obtenir()

            };
            return Json(json, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Supprime un assuré d'une protection
        /// </summary>
        [HttpGet]
        [Route("SupprimerAssure")]
        public async Task<ActionResult> SupprimerAssure(int coverageId, int InsuredId, string connectionId)
        {
            // Access to the coverage is checked before the insured is removed.
            EntiteAutorisation.VerifierAccesCoverage(_currentInformationService.GetPolicyId().Value, coverageId);

            var policeId = _currentInformationService.GetPolicyId().Value;
            var fieldChangeModel = new FieldChangeInputModel
            {
                ConnectionId = connectionId,
                EntityId = coverageId,
                ClientId = InsuredId,
                FieldName = "SupprimerAssure",
                PolicyId = policeId
            };
            // The field-change model is mapped with AutoMapper into an UpdateCoverageCommand,
            // which travels with the removal request along with the coverage and insured ids.
            await _serviceProtection.SupprimerAssure(new SupprimerAssureRequete { ProtectionId = coverageId, AssureId = InsuredId, Command = Mapper.Map<FieldChangeInputModel, FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands.UpdateCoverageCommand>(fieldChangeModel) });
            var json = new
            {
                success = true,
                callbacks = Notifications.Obtenir()
            };
            return Json(json, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Ajoute une nouvelle ligne pour un Assuré dans la grille des garanties
        /// </summary>
        /// <param name="inputModel"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("GetClientRow")]
        public async Task<ActionResult> GetClientRow(CovOptionClientRowInputModel inputModel)
        {
            // Both the policy named in the input and the requested insured are checked against the
            // current policy before any data is read.
            EntiteAutorisation.VerifierAccesPolicy(_currentInformationService.GetPolicyId().Value, inputModel.PolicyId);
            EntiteAutorisation.VerifierAccesInsured(_currentInformationService.GetPolicyId().Value, inputModel.ClientID);

            // All guarantees on the policy are loaded and assembled, and then the single row to
            // render is picked out of that set.
            var garanties = await _serviceGarantie.ObtenirGaranties(new ObtenirGarantiesRequete { PoliceId = inputModel.PolicyId });

            var OptionalBenefits = _assembleurProtection.AssemblerGaranties(garanties.Donnees).OptionalBenefits;

            int productCode = int.Parse(inputModel.UniqueIdentifier);
            // First throws when no benefit matches the parsed product code or no row matches the
            // client. A request for a pair that is not on the policy therefore fails instead of
            // rendering an empty row.
            var vm = OptionalBenefits.First(f => f.ProductCode == productCode).ClientOptionalBenefitRows.First(f => f.ClientID == inputModel.ClientID);
            vm.UniqueIdentifier = inputModel.UniqueIdentifier;
            // UniqueIdentifier and the root-benefit checkbox state are copied from the request
            // onto the row, so the rendered row matches what the browser currently shows.
            vm.IsRootBenefitChecked = inputModel.IsRootBenefitChecked;
            var planLimitsInformation = await _mediator.RequestThrowAsync(new IPAPolicyLimitQuery { PolicyId = inputModel.PolicyId });
            // As when adding a health care protection, the row's view needs to know whether either
            // the insured limit or the combined client and company limit is reached.
            ViewBag.NbMaxAssureAtteint = planLimitsInformation.Data.InsuredMaxReached || planLimitsInformation.Data.SumClientEntrepriseMaxReached;
            ViewBag.ProductCode = (CoverageProductCode)productCode;
            return PartialView("~/Views/OptionalBenefit/_OptionalBenefitsClientRow.cshtml", vm);
        }
    }
}
