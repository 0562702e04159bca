/*
 * Handles the illustration screens over ASP.NET MVC: saving, save-as, renaming, opening,
 * duplicating and comparing illustrations, generating proposals, and matching a referral number.
 * Most actions read the current policy or portfolio from _currentInformationService, send ShortBus
 * queries and commands through _mediator, and answer with a partial view, a redirect or JSON.
 * Portfolio data moves between two schemas. Saving copies Common into Snapshot, while opening and
 * restoring copy Snapshot back into Common. ValiderProposition resets the fileDownload and
 * AiguilleurPropo cookies before the generation actions set them. The reference region calls a
 * REST service with a bearer token and turns the returned message codes into validation messages.
 */
using AutoMapper;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent.Reponse;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests.BusinessEntities;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Attributes;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Quanedor.Workflows.Portfolios.Queries;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Repositories;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Portfolios.Queries;
using Newtonsoft.Json;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Claims;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using IIllustration = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration;
using IIllustrationWeb = FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface.IIllustration;
using SavePortfolioQuery = FendeVan.Core.Quanedor.Workflows.Portfolios.Queries.SavePortfolioQuery;
using SavePortfolioQueryResponse = FendeVan.Core.Quanedor.Workflows.Portfolios.Queries.SavePortfolioQueryResponse;
using PreneurViewModel = FendeVan.Clients.Quanedor.Web.Models.PreneurViewModel;
using LocalizationHelper = FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers.LocalizationHelper;
using MessageSeverity = FendeVan.Clients.Quanedor.Web.Types.UIEnums.MessageSeverity;
using Langue = FendeVan.Clients.Quanedor.Web.Types.UIEnums.Langue;
using static FendeVan.Shared.Infrastructure.Extensions.ResponseExtensions;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    using Notifications = FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR.Notifications;
    /// <summary>
    /// Attribute routes in this controller sit under a {lang}/Illustration prefix. Actions without
    /// a [Route] attribute rely on conventional routing, and several of them build URLs that carry
    /// lang explicitly.
    /// </summary>
    [RoutePrefix("{lang}/Illustration")]
    public class IllustrationController : BaseController
    {
        /// <summary>
        /// One logger per controller type, used for the Debug and Info traces in the proposal and
        /// reference actions.
        /// </summary>
        private readonly Common.Logging.ILog _log = Common.Logging.LogManager.GetLogger<IllustrationController>();

        /// <summary>
        /// Builds the view model for the proposal language dialog from a report language and a
        /// policy id.
        /// </summary>
        private readonly ISaisirLangueModel _assembleurSaisirLangueModel;
        /// <summary>
        /// Builds the external acceptance criteria model from a policy id and the lang route value.
        /// </summary>
        private readonly ISaisirCriteresExternesModel _assembleurSaisirCriteresExternesModel;
        
        /// <summary>
        /// Produces the proposal ZIP for a policy and culture. GenererProposition also reads its
        /// XmlDsignP to decide eligibility.
        /// </summary>
        private readonly ICreerFichierZIP _serviceCreerFichierZIP;
        /// <summary>
        /// Same interface type as _illustrationWF but a separate constructor argument. This one
        /// handles duplication, report lookup and CreerPropoV2.
        /// </summary>
        private readonly IIllustration _serviceIllustration;
        /// <summary>
        /// Web-side illustration workflow, used only by ValiderProposition to check that a proposal
        /// can be saved.
        /// </summary>
        private readonly IIllustrationWeb _illustration;
        private readonly IComparerSommaires _businessWorkflowComparerSommaire;
        /// <summary>
        /// Handles ModifierIllustration (status and rename), resolving a portfolio from a journey
        /// id, and ApparierReference.
        /// </summary>
        private readonly IIllustration _illustrationWF;
        /// <summary>
        /// Decides from the generated proposal XML whether a policy qualifies for the new proposal
        /// flow.
        /// </summary>
        private readonly IAiguilleur _aiguilleurWF;
        /// <summary>
        /// Reads and clears the obsolete state of an illustration. Save and rename clear it, and
        /// the info endpoints report it.
        /// </summary>
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        /// <summary>
        /// REST client and token generator, used only by RechercherReference.
        /// </summary>
        private readonly IAppelREST _appelRest;
        private readonly ITokenGen _tokenGen;

        /// <summary>
        /// Most dependencies go to BaseController, with null in its sixth position. Members such as
        /// _mediator, _currentInformationService, _assembleurRequete, _serviceConfigurationProduit
        /// and _sommaireHelper come from the base class. The services that only this controller
        /// uses are stored in the fields below.
        /// </summary>
        public IllustrationController(IMediator mediator,
                                      ICurrentInformationService currentInformationService,
                                      IProtection serviceProtection,
                                      ICotationSpecialePolice serviceCotationSpecialePolice,
                                      IAssembleurRequete assembleurRequete,
                                      IPolicyProductsRepository policyProductsRepository,
                                      IIllustration illustrationWF,
                                      IAiguilleur aiguilleurWF,
                                      IOutilsEstObsolete outilsEstObsolete,
                                      IIllustrationWeb illustration,
                                      IIllustration serviceIllustration,
                                      IComparerSommaires businessWorkflowComparerSommaire,
                                      ICreerFichierZIP serviceCreerFichierZIP,
                                      ISaisirLangueModel assembleurSaisirLangueModel,
                                      IProduitPolice serviceProduitPolice,
                                      IProduitProtection serviceProduitProtection,
                                      IConfigurationProduit serviceConfigurationProduit,
                                      ISommaireHelper sommaireHelper,
                                      IAppelREST appelRest,
                                      ITokenGen tokenGen,
                                      ISaisirCriteresExternesModel assembleurSaisirCriteresExternesModel
                                      ) : base(mediator, currentInformationService, serviceProtection, serviceCotationSpecialePolice, assembleurRequete, null, serviceProduitPolice, serviceProduitProtection, serviceConfigurationProduit, sommaireHelper)
        {
            _outilsEstObsolete = outilsEstObsolete;
            _illustrationWF = illustrationWF;
            _aiguilleurWF = aiguilleurWF;
            _illustration = illustration;
            _serviceIllustration = serviceIllustration;
            _serviceCreerFichierZIP = serviceCreerFichierZIP;
            _assembleurSaisirLangueModel = assembleurSaisirLangueModel;
            _businessWorkflowComparerSommaire = businessWorkflowComparerSommaire;
            _appelRest = appelRest;
            _tokenGen = tokenGen;
            _assembleurSaisirCriteresExternesModel = assembleurSaisirCriteresExternesModel;
        }

        /// <summary>
        /// Loads the save data by policy id from the Common schema and returns the save dialog. Its
        /// ActionUrl posts to SauvegarderPortefolio with the policy id, the portfolio id and the
        /// current two-letter language.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> AfficherSauvegarde(int policyId)
        {
            // This query is keyed by PolicyId, while the save-as and rename dialogs key theirs by
            // PortfolioId.
            var savePortfolioQueryResponse = await _mediator.RequestThrowAsync(new SavePortfolioQuery { PolicyId = policyId, SourceSchema = SchemaName.Common });
            var illustrationASauvegarderModel = await CreerIllustrationASauvegarder(savePortfolioQueryResponse.Data);

            illustrationASauvegarderModel.ActionUrl = Url.Action("SauvegarderPortefolio", "Illustration", new { policyId = savePortfolioQueryResponse.Data.PoliceId, portFolioId = illustrationASauvegarderModel.PortFolioId, lang = LocalizationHelper.GetTwoLetterLanguageFromCulture() });

            return PartialView("_sauvegarderPartial", illustrationASauvegarderModel);
        }

        /// <summary>
        /// Save-as dialog. It resolves the portfolio that owns the policy first, because the save
        /// query here is keyed by portfolio.
        /// </summary>
        [HttpGet]
        [Route("{policyId}/AfficherSauvegarderSous")]
        [Autorisation("DSIGN_ISAUVILLUSTR")]
        public async Task<ActionResult> AfficherSauvegarderSous(int policyId)
        {
            var policyQueryReponse = await _mediator.RequestThrowAsync(new PolicyQuery { PolicyId = policyId });
            var portFolioIdCourant = policyQueryReponse.Data.PortfolioId;
            var savePortfolioQueryResponse = await _mediator.RequestThrowAsync(new SavePortfolioQuery { PortfolioId = portFolioIdCourant, SourceSchema = SchemaName.Common });
            var illustrationASauvegarderModel = await CreerIllustrationASauvegarder(savePortfolioQueryResponse.Data);

            // The posted form goes to SauvegarderSousPortefolio. That action reads only policyId
            // and caseName from these route values.
            illustrationASauvegarderModel.ActionUrl = Url.Action("SauvegarderSousPortefolio", "Illustration", new { portFolioId = illustrationASauvegarderModel.PortFolioId, policyId = savePortfolioQueryResponse.Data.PoliceId, lang = LocalizationHelper.GetTwoLetterLanguageFromCulture() });

            return PartialView("_sauvegarderPartial", illustrationASauvegarderModel);
        }


        /// <summary>
        /// Copies the working (Common) portfolio into the Snapshot schema. It returns JSON with
        /// validation messages, success, the name, a redirect URL and display flags.
        /// </summary>
        [HttpPost]
        [Autorisation("DSIGN_ISAUVILLUSTR")]
        public async Task<ActionResult> SauvegarderPortefolio(int policyId, int? portFolioId, string caseName, bool alreadySave)
        {
            // An explicit portfolio id must belong to the policy currently in session. The .Value
            // calls assume the session holds a policy.
            if(portFolioId.HasValue)
            {
                EntiteAutorisation.VerifierAccesPortfolio(_currentInformationService.GetPolicyId().Value, portFolioId.Value);
            }

            // The non-throwing RequestAsync is used here, and Data is read directly. A policy that
            // carries an IdParcours cannot be saved this way and gets an HTTP 403.
            var ipaPolicyExMinQueryResponse = await _mediator.RequestAsync(new IPAPolicyExMinQuery() { PolicyId = policyId });
            if (!string.IsNullOrEmpty(ipaPolicyExMinQueryResponse.Data.IdParcours))
            {
                throw new HttpException(403, "Ne peut sauvegarder une illustration avec un IdParcours");
            }

            int illustrationId = policyId;
            int portFolioIdCourant;

            // Without a portfolio id, the portfolio is looked up from the policy. For example, a
            // policyId of 42 with a null portFolioId uses PolicyQuery(42).Data.PortfolioId.
            if (portFolioId == null)
            {
                var policyQueryReponse = await _mediator.RequestThrowAsync(new PolicyQuery { PolicyId = policyId });
                portFolioIdCourant = policyQueryReponse.Data.PortfolioId;
            }
            else
            {
                portFolioIdCourant = portFolioId.Value;
            }

            // The obsolete state is cleared before the save command runs, so it stays cleared even
            // if the save then reports validation errors.
            _outilsEstObsolete.RendreNonObsolete(illustrationId);

            // alreadySave decides how the name is handled. When true, CaseName is sent as null and
            // ForceSameCaseName is true, so the existing name is kept. When false, the typed
            // caseName is sent. In both cases the JSON echoes caseName as received. The Home
            // Office role is passed along as a flag.
            var savePortfolioCommandResponse = await _mediator.RequestThrowAsync(new SavePortfolioCommand
            {
                AgentId = _currentInformationService.GetCurrentAgentSync().AgentId,
                PortfolioId = portFolioIdCourant,
                CaseName = alreadySave ? null : caseName, 
                ConnectionId = "1",
                ForceSameCaseName = alreadySave,
                OpeningCase = false,
                SourceSchema = SchemaName.Common,
                DestinationSchema = SchemaName.Snapshot,
				IsHomeOffice = User.IsInRole("HO (Home Office)"),
            });

            // Converts core validation messages into view models, and only their Message text goes
            // into the JSON.
            var validationMessages = Mapper.Map<List<FendeVan.Core.Workflows.Validation.Common.ValidationMessage>, List<CaseSummaryMessageViewModel>>(savePortfolioCommandResponse.Data.ValidationMessages).ToList();
            var urlPageCourante = string.Empty;

            // A redirect URL is returned only on a first save. It is taken from the Referer
            // header, so that request must carry one (UrlReferrer is null without it).
            if(!alreadySave)
            {
                urlPageCourante = Request.UrlReferrer.ToString();
            }

            // Succes is the inverse of HasError on the command response. DesktopMode falls back to
            // the string "false" when the setting is absent. AccesApplicationPropo reports whether
            // the user holds the DSIGN_IStartEApp right.
            var result = new
            {
                Messages = validationMessages.Select(m => m.Message),
                Succes = !savePortfolioCommandResponse.HasError(),
                CaseName = caseName,
                UrlRedirect = urlPageCourante,
                PoliceId = policyId,
                AccesApplicationPropo = FendeVan.Clients.Quanedor.Core.Infrastructure.Securite.Autorisation.AAcces("DSIGN_IStartEApp"),
                DesktopMode = ConfigurationManager.AppSettings["DesktopMode"] ?? "false",
                MessageDsignPTitle = Labels.message_IPA0288_titre,
                MessageDsignP = Labels.message_IPA0288
            };

            return Json(result);
        }
        
        /// <summary>
        /// Creates a copy of the current portfolio under a new name. The JSON gives the new
        /// illustration id and the Ouvrir URL of the new portfolio.
        /// </summary>
        [HttpPost]
        [Autorisation("DSIGN_ISAUVILLUSTR")]
        public async Task<ActionResult> SauvegarderSousPortefolio(int policyId, string caseName)
        {
            // Checks that the current agent can access the policy before anything is read or
            // changed.
            EntiteAutorisation.VerifierAccesAgent(policyId, _currentInformationService.GetCurrentAgentSync().AgentId);

            var policyQueryReponse = await _mediator.RequestThrowAsync(new PolicyQuery { PolicyId = policyId });

            // Clears the obsolete state of the source policy, using the id confirmed by
            // PolicyQuery.
            _outilsEstObsolete.RendreNonObsolete(policyQueryReponse.Data.PolicyId);

            // Sets a per-request flag in HttpContext.Items before the save-as command runs, so
            // anything that consults it during this request sees it set.
            System.Web.HttpContext.Current.Items["ZipADetruire"] = true;
            var saveAsPortfolioCommandResponse = await _mediator.RequestThrowAsync(new SaveAsPortfolioCommand
            {
                AgentId = _currentInformationService.GetCurrentAgentSync().AgentId,
                PortfolioId = policyQueryReponse.Data.PortfolioId,
                CaseName = caseName, 
                ConnectionId = "1",
                IsHomeOffice = User.IsInRole("HO (Home Office)"),
            });

            var validationMessages = Mapper.Map<List<FendeVan.Core.Workflows.Validation.Common.ValidationMessage>, List<CaseSummaryMessageViewModel>>(saveAsPortfolioCommandResponse.Data.ValidationMessages).ToList();

            // illustrationId stays 0 when the save-as reports errors. On success, it is the policy
            // id of the new portfolio, fetched with the synchronous RequestThrow.
            var illustrationId = 0;
            if(!saveAsPortfolioCommandResponse.HasError())
            {
                var portfolioQueryResponse = _mediator.RequestThrow(new PortfolioQuery { PortfolioId = saveAsPortfolioCommandResponse.Data.PortfolioId });
                illustrationId = portfolioQueryResponse.Data.PolicyId;
            }

            // UrlCourante is built even on error, from whatever PortfolioId the failed response
            // carries.
            var result = new
            {
                Messages = validationMessages.Select(m => m.Message),
                Succes = !saveAsPortfolioCommandResponse.HasError(),
                CaseName = caseName,
                IllustrationId = illustrationId,
                UrlCourante = Url.Action("Ouvrir", "Illustration", new { portFolioId = saveAsPortfolioCommandResponse.Data.PortfolioId, lang = LocalizationHelper.GetTwoLetterLanguageFromCulture() })
            };

            // AllowGet is set even though the action accepts only POST.
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        
        /// <summary>
        /// Redirects to Initialisation.InitContexte. The index is passed under the route key
        /// "indexe", and the action never awaits anything.
        /// </summary>
        [HttpGet]
        [Route("NouvelleIllustration")]
        public async Task<ActionResult> NouvelleIllustration(int index = 1)
        {
            return RedirectToAction("InitContexte", "Initialisation", new { indexe = index });
        }
                
        /// <summary>
        /// idPolicy is used as a portfolio id. The agent check runs against the policy that owns
        /// that portfolio.
        /// </summary>
        [HttpGet]
        [Route("DupliquerIllustration")]
        public async Task<ActionResult> DupliquerIllustration(int idPolicy, string index = "1")
        {
            var portfolioSourceReponse = await _mediator.RequestThrowAsync(new PortfolioQuery { PortfolioId = idPolicy });
            EntiteAutorisation.VerifierAccesAgent(portfolioSourceReponse.Data.PolicyId, _currentInformationService.GetCurrentAgentSync().AgentId);

            // The default name is the localized default label followed by the index. For example,
            // index "3" gives the label, a space and then "3".
            var nomIllustration = string.Format("{0} {1}", Labels.illustration_nom_defaut, index);
            var requete = _assembleurRequete.AssemblerDupliquerIllustrationRequete(idPolicy, nomIllustration);

            System.Web.HttpContext.Current.Items["ZipADetruire"] = true;

            // Duplicates the portfolio, then resolves the new portfolio's policy and hands it to
            // Afficher, which answers with a redirect.
            var retour = await _serviceIllustration.DupliquerIllustration(requete);

            var policyQueryReponse = await _mediator.RequestThrowAsync(new PortfolioQuery { PortfolioId = retour.Donnees.PortfolioId });

            return await Afficher(policyQueryReponse.Data.PolicyId);
        }

        /// <summary>
        /// Returns the comparison dialog for illustrations listed in the browser's session storage.
        /// Every id must pass the agent access check first.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> AfficherComparer(IEnumerable<IllustrationSessionStorageViewModel> listeInfoPolicesOuverte)
        {
            var agentId = _currentInformationService.GetCurrentAgentSync().AgentId;

            foreach (string idIllustration in listeInfoPolicesOuverte.Select(x => x.id))
            {
                // Convert.ToInt32 throws a FormatException on a non-numeric id, which aborts the
                // whole request.
                EntiteAutorisation.VerifierAccesAgent(Convert.ToInt32(idIllustration), agentId);
            }

            // Names arrive HTML-encoded from the client and are decoded for display. The
            // comparison limit comes from the limits of the default platform.
            var monViewModel = new ComparerIllustrationViewModel
            {
                ListePolicesOuvertes = listeInfoPolicesOuverte.Select(x => new IllustrationSessionStorageViewModel()
                {
                    id = x.id,
                    nom = WebUtility.HtmlDecode(x.nom)
                }).ToArray(),
                IPAMaxIllustrationsComparer = _serviceConfigurationProduit.ObtenirLimites(_serviceConfigurationProduit.ObtenirPlateformeParDefaut().Donnees).Donnees.IPAMaxIllustrationsComparer
            };

            return PartialView("_comparerPartial", monViewModel);
        }

        /// <summary>
        /// Builds the comparison PDF for the chosen policies in the current UI language, after the
        /// same per-id access check.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> GenererRapportComparaison(int[] listeIllustrationComparer)
        {
            var agentId = _currentInformationService.GetCurrentAgentSync().AgentId;

            foreach (int idIllustration in listeIllustrationComparer)
            {
                EntiteAutorisation.VerifierAccesAgent(idIllustration, agentId);
            }

            var requete = new ObtenirPDFComparaisonSommairesRequete
            {
                PolicyIDs = listeIllustrationComparer,
                langue = FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers.LocalizationHelper.GetTwoLetterLanguageFromCulture()
            };
            var retour = await _businessWorkflowComparerSommaire.ObtenirPDFComparaisonSommaires(requete);
            // The file name is the report label followed by DateTimeIPA.Now formatted as two-digit
            // year, day, month, then hour, a literal h and minutes.
            var nomPDF = string.Format("{0} {1:yy-dd-MM_HH\\hmm}.pdf", Labels.rapport_comparaison_nomfichier, DateTimeIPA.Now);

            return RetournerFichier(retour.PDF, nomPDF, TypeFichierTelechargement.Pdf);
        }

        /// <summary>
        /// Runs the pre-proposal validation. It resets the download cookies, recalculates the
        /// summary, validates for saving, and on success saves the portfolio from Common. The JSON
        /// always starts its callbacks with ActualiserSommaire and then appends the queued
        /// notifications.
        /// </summary>
        [HttpGet]
        [Autorisation("DSIGN_ISAUVPROP", "DSIGN_IStartEApp")]
        public async Task<ActionResult> ValiderProposition()
        {
            //Init gestion du SignalDownload
            InitialiserSignalDownload();

            int policyId = _currentInformationService.GetPolicyId().Value;

            // Action avant la validation.
            List<CallbackInfo> callbacks = new List<CallbackInfo>() { new CallbackInfo() { Nom = "ActualiserSommaire" } };

            var succes = await CalculerSommaire(policyId);
            // &= with a bool does not short-circuit, so the save validation still runs when
            // CalculerSommaire failed. For example, false &= true leaves succes false, but both
            // calls happened.
            succes &= await _illustration.ValiderPourSauvegardeProposition(policyId);

            if (succes)
            {
                // Sauvegarder le fichier en mémoire.
                await _mediator.RequestThrowAsync(new SavePortfolioQuery(){ 
                PortfolioId = _currentInformationService.GetPortfolioId().Value, SourceSchema=SchemaName.Common });
            }

            // Action après la validation.
            callbacks.AddRange(Notifications.Obtenir());
            
            return Json(new { Succes = succes, Callbacks = callbacks }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Reads the report for the current policy to learn its language, then builds the language
        /// dialog. The DSignP message depends on the DesktopMode setting.
        /// </summary>
        [HttpGet]
        [Autorisation("DSIGN_ISAUVPROP", "DSIGN_IStartEApp")]
        public async Task<ActionResult> SaisirLangueProposition()
        {
            _log.Debug("SaisirLangueProposition - Debut");

            int policyId = _currentInformationService.GetPolicyId().Value;

            // Obtenir le rapport pour la langue.
            var reponseObtenirRapport = await _serviceIllustration.ObtenirRapport(new VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete.ObtenirRapportRequete() 
            {
                PoliceId =  policyId,
                CodeAgent = _currentInformationService.GetCurrentAgentSync().AgentId
            });

            // Langue.Value assumes the report response carries a language.
            var model = _assembleurSaisirLangueModel.Assembler(reponseObtenirRapport.Donnees.Langue.Value, policyId);

            // Only the exact string "true" selects the desktop message. Any other value, or a
            // missing setting, selects the web message, which embeds the proposal home URL from
            // configuration.
            if (ConfigurationManager.AppSettings["DesktopMode"] == "true")
            {
                model.TitreMessageDSignP = Labels.message_IPA0287_titre;
                model.MessageDSignP = Labels.message_IPA0287;
            }
            else
            {
                model.TitreMessageDSignP = Labels.message_IPA0286_titre;
                model.MessageDSignP = string.Format(Labels.message_IPA0286, ConfigurationManager.AppSettings["accueil_proposition_electronique_url"]);
            }

            _log.Debug("SaisirLangueProposition - Fin");
            return PartialView("_saisirLanguePropoPartial", model);
        }

        /// <summary>
        /// Returns the external criteria dialog for the policy in session, using the lang route
        /// value for the assembler.
        /// </summary>
        [HttpGet]
        [Autorisation("DSIGN_IStartEApp")]
        public async Task<ActionResult> SaisirCriteresAcceptationsExternes(string lang)
        {
            _log.Debug("SaisirCriteresAcceptationsExternes - Debut");

            int policyId = _currentInformationService.GetPolicyId().Value;

           var model = _assembleurSaisirCriteresExternesModel.Assembler(policyId, lang);

            _log.Debug("SaisirCriteresAcceptationsExternes - Fin");
            return PartialView("_saisirCriteresExternes", model);
        }

        /// <summary>
        /// Starts a proposal after the external criteria step. casTypeSauvegardeName equal to 1
        /// follows the new proposal flow and returns its URL. Any other value builds the ZIP, saves
        /// it as the proposal document and updates the illustration status.
        /// </summary>
        [HttpPost]
        [Autorisation("DSIGN_IStartEApp")]
        public async Task<ActionResult> VerifierCriteresExternes(int? policyId, string langueGenerationZip, int casTypeSauvegardeName)
        {
            string urlPropoV2 = "";

            // The IdParcours check uses the session's policy, not the policyId parameter.
            var ipaPolicyExMinQueryResponse = await _mediator.RequestAsync(new IPAPolicyExMinQuery() { PolicyId = _currentInformationService.GetPolicyId().Value });
            if (!string.IsNullOrEmpty(ipaPolicyExMinQueryResponse.Data.IdParcours))
            {
                throw new HttpException(403, "Ne peut creer une nouvelle propo avec un IdParcours");
            }

            // A missing policyId defaults to the session policy, and the result must pass the
            // agent access check.
            policyId = policyId ?? _currentInformationService.GetPolicyId().Value;
            EntiteAutorisation.VerifierAccesAgent(policyId.Value, _currentInformationService.GetCurrentAgentSync().AgentId);

            // Only a value equal to Langue.Anglais.ToString() gives en-CA. Any other value,
            // including null, gives fr-CA. The culture is used only by the ZIP branch.
            var culture = CultureInfo.CreateSpecificCulture(langueGenerationZip == Langue.Anglais.ToString() ? "en-CA" : "fr-CA");

            // The order matters. The document is saved as a new proposal first, then premiums are
            // recalculated with projection, then the fresh summary is serialized to JSON and
            // passed to CreerPropoV2.
            if (casTypeSauvegardeName == 1)
            {
                // Sauvegarder le document de proposition
                await _mediator.RequestThrowAsync(new Core.Workflows.DocumentProposition.Commands.SauvegardeDocumentPropositionCommand
                {
                    PortfolioId = _currentInformationService.GetPortfolioId().Value,
                    PolicyId = policyId.Value,
                    EstNouvellePropo = true
                });

                // The recalculation response is discarded. RequestThrowAsync is relied on to
                // surface any failure.
                _ = await _mediator.RequestThrowAsync(new IPAActualiserPrimesCommand
                {
                    PolicyId = policyId.Value,
                    ConnectionId = string.Empty,
                    ForceRecalc = true,
                    PostCalculSeulement = false,
                    CalculProjection = true,
                    ForceSauvegarde = false
                });

                // The summary is read after the recalculation so the JSON sent to CreerPropoV2
                // reflects up-to-date premiums.
                var sommaireViewModel = await _sommaireHelper.ObtenirSommaire(policyId.Value, this.DataProvider);
                var donneesSommaireJson = JsonConvert.SerializeObject(sommaireViewModel);

                ReponseService<string> retour = await this._serviceIllustration.CreerPropoV2(policyId.Value, donneesSommaireJson);

                string languePropo;
                // Only en and fr are kept as they are, and any other UI language falls back to fr.
                // For example, an en-CA UI culture gives "en" and de-DE gives "fr".
                switch (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower())
                {
                    case "en":
                    case "fr":
                        languePropo = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower();
                        break;
                    default:
                        languePropo = "fr";
                        break;
                }

                // The URL is the Url_Nouvelle_Propo setting, then /{language}/, then the value
                // returned by CreerPropoV2.
                urlPropoV2 = ConfigurationManager.AppSettings["Url_Nouvelle_Propo"] + $"/{languePropo}/{retour.Donnees}";
            }
            else
            {
                // The ZIP is saved before messages are examined. A successful ZIP that still
                // carries messages is stored and then raises an exception, and in that case the
                // status is never changed.
                _log.Debug("VerifierCriteresExternes - Appel a CreerZIP_DSIGN_P");
                ReponseService<ICreerZipReponse> reponseServiceCreerZip = await _serviceCreerFichierZIP.CreerZIP_DSIGN_P(policyId.Value, culture);

                // Sauvegarder le fichier en mémoire.
                if (reponseServiceCreerZip.EstSucces)
                {
                    _log.Debug("VerifierCriteresExternes - SauvegardeDocumentProposition");
                    var sauvegardeDocumentPropositionResponse = await _mediator.RequestThrowAsync(new Core.Workflows.DocumentProposition.Commands.SauvegardeDocumentPropositionCommand
                    {
                        PortfolioId = _currentInformationService.GetPortfolioId().Value,
                        PolicyId = policyId.Value,
                        NomDocumentProposition = reponseServiceCreerZip.Donnees.NomFichier,
                        ContenuDocumentProposition = reponseServiceCreerZip.Donnees.contenuFichierZip.ToArray(),
                        DateReceptionDocumentProposition = DateTime.Now,
                        IsHomeOffice = User.IsInRole("HO (Home Office)")
                    });
                }

                if (reponseServiceCreerZip.Messages.Any())
                {
                    // Messages are joined with single spaces into one exception text.
                    throw new Exception(string.Join(" ", reponseServiceCreerZip.Messages));
                }

                if (!reponseServiceCreerZip.EstSucces)
                {
                    throw new Exception("Erreur lors de l'appel du service de création du ZIP.");
                }

                // The status update runs only when the ZIP succeeded with no messages.
                await _illustrationWF.ModifierIllustration(_assembleurRequete.AssemblerModifierStatus(_currentInformationService.GetPortfolioId().Value,1));
            }

            // In the ZIP branch UrlPropoV2 stays an empty string.
            return Json(new { Succes = true, UrlPropoV2 = urlPropoV2 });
        }

        /// <summary>
        /// Builds the proposal ZIP for the session policy in the language given by id. On success
        /// it saves the document, updates the illustration status, sets AiguilleurPropo to "aucun"
        /// and flags the download as finished. On failure it throws with the service messages or a
        /// generic text.
        /// </summary>
        [HttpGet]
        [Autorisation("DSIGN_ISAUVPROP")]
        public async Task<ActionResult> GenererPropositionDsignP(string id)
        {
            _log.Debug("GenererProposition - Début fonction");

            int policyId = _currentInformationService.GetPolicyId().Value;

            var culture = CultureInfo.CreateSpecificCulture(id == Langue.Anglais.ToString() ? "en-CA" : "fr-CA");

            _log.Debug("GenererProposition - Appel a CreerZIP_DSIGN_P");
            ReponseService<ICreerZipReponse> reponseServiceCreerZip = await _serviceCreerFichierZIP.CreerZIP_DSIGN_P(policyId, culture);
            if (reponseServiceCreerZip.EstSucces)
            {
                _log.Debug("VerifierCriteresExternes - SauvegardeDocumentProposition");
                var sauvegardeDocumentPropositionResponse = await _mediator.RequestThrowAsync(new Core.Workflows.DocumentProposition.Commands.SauvegardeDocumentPropositionCommand
                {
                    PortfolioId = _currentInformationService.GetPortfolioId().Value,
                    PolicyId = policyId,
                    NomDocumentProposition = reponseServiceCreerZip.Donnees.NomFichier,
                    ContenuDocumentProposition = reponseServiceCreerZip.Donnees.contenuFichierZip.ToArray(),
                    DateReceptionDocumentProposition = DateTime.Now,
                    IsHomeOffice = User.IsInRole("HO (Home Office)")
                });

                await _illustrationWF.ModifierIllustration(_assembleurRequete.AssemblerModifierStatus(_currentInformationService.GetPortfolioId().Value, 1));

                // This cookie, together with fileDownload, is how this action reports its outcome
                // besides the JSON body.
                Response.Cookies["AiguilleurPropo"].Value = "aucun";
                SignalerGenerationSauvegardeTermine();
                return Json(new { Succes = true }, JsonRequestBehavior.AllowGet);
            }
            else
            {
                if (reponseServiceCreerZip.Messages.Any())
                {
                    throw new Exception(string.Join(" ", reponseServiceCreerZip.Messages));
                }
                else
                {
                    throw new Exception("Erreur lors de l'appel du service de création du ZIP.");
                }
            }
        }

        /// <summary>
        /// Builds the same ZIP as GenererPropositionDsignP without saving it. It only decides the
        /// proposal flow from the ZIP's XmlDsignP, storing "nouvelle" or "ancienne" in the
        /// AiguilleurPropo cookie.
        /// </summary>
        [HttpGet]
        [Autorisation("DSIGN_IStartEApp")]
        public async Task<ActionResult> GenererProposition(string id)
        {
            _log.Debug("GenererProposition - Début fonction");

            int policyId = _currentInformationService.GetPolicyId().Value;

            var culture = CultureInfo.CreateSpecificCulture(id == Langue.Anglais.ToString() ? "en-CA" : "fr-CA");

            _log.Debug("GenererProposition - Appel a CreerZIP_DSIGN_P");
            ReponseService<ICreerZipReponse> reponseServiceCreerZip = await _serviceCreerFichierZIP.CreerZIP_DSIGN_P(policyId, culture);
            if (reponseServiceCreerZip.EstSucces)
            {
                var estEligible = _aiguilleurWF.EstEligibleNouvellePropo(reponseServiceCreerZip.Donnees.XmlDsignP, policyId);
                _log.Debug($"GenererProposition - EstEligibleNouvellePropo => {estEligible}");

                Response.Cookies["AiguilleurPropo"].Value = estEligible ? "nouvelle" : "ancienne";
                // Flags fileDownload as finished only on success. The failure paths throw without
                // touching the cookies.
                SignalerGenerationSauvegardeTermine();

                return Json(new{ Succes  = true}, JsonRequestBehavior.AllowGet);
            }
            else
            {
                if (reponseServiceCreerZip.Messages.Any())
                {
                    throw new Exception(string.Join(" ", reponseServiceCreerZip.Messages));
                }
                else
                {
                    throw new Exception("Erreur lors de l'appel du service de création du ZIP.");
                }
            }
        }

        /// <summary>
        /// Puts fileDownload ("false") and AiguilleurPropo (empty) on the response, each with path
        /// "/". This gives the generation actions a known starting state for the two cookies they
        /// set later.
        /// </summary>
        private void InitialiserSignalDownload()
        {
            HttpCookie cookie = Response.Cookies["fileDownload"];
            if (cookie == null)
            {
                cookie = new HttpCookie("fileDownload");
                cookie.Path = "/";
                Response.SetCookie(cookie);
            }
            cookie.Value = "false";
            HttpCookie cookieAiguilleurPropo = Response.Cookies["AiguilleurPropo"];
            if (cookieAiguilleurPropo == null)
            {
                cookieAiguilleurPropo = new HttpCookie("AiguilleurPropo");
                cookieAiguilleurPropo.Path = "/";
                Response.SetCookie(cookieAiguilleurPropo);
            }
            cookieAiguilleurPropo.Value = "";
        }

        /// <summary>
        /// Marks the generation as finished by setting fileDownload to "true" on the response.
        /// </summary>
        private void SignalerGenerationSauvegardeTermine()
        {
            Response.Cookies["fileDownload"].Value = "true";
        }

        /// <summary>
        /// The route carries a policyId, but the dialog is built from the portfolio in session. Its
        /// ActionUrl targets RenommerIllustration with the current language.
        /// </summary>
        [HttpGet]
        [Route("{policyId}/AfficherRenommer")]
        public async Task<ActionResult> AfficherRenommer()
        {
            var savePortfolioQueryResponse = await _mediator.RequestThrowAsync(new SavePortfolioQuery { PortfolioId = _currentInformationService.GetPortfolioId().Value, SourceSchema = SchemaName.Common });
            var illustrationARenommerModel = await CreerIllustrationRenommer(savePortfolioQueryResponse.Data);

            illustrationARenommerModel.ActionUrl = Url.Action("RenommerIllustration", "Illustration", new { portFolioId = illustrationARenommerModel.PortFolioId, lang = LocalizationHelper.GetTwoLetterLanguageFromCulture() });

            return PartialView("_renommerPartial", illustrationARenommerModel);
        }


        /// <summary>
        /// Renames the portfolio in session. Illustrations that carry an IdParcours are refused
        /// with a 403.
        /// </summary>
        [HttpPost]
        [Route("{policyId}/RenommerIllustration")]
        [Autorisation("DSIGN_ISAUVILLUSTR")]
        public async Task<ActionResult> RenommerIllustration(string caseName)
        {
            var ipaPolicyExMinQueryResponse = await _mediator.RequestAsync(new IPAPolicyExMinQuery() { PolicyId = _currentInformationService.GetPolicyId().Value });
            if (!string.IsNullOrEmpty(ipaPolicyExMinQueryResponse.Data.IdParcours))
            {
                throw new HttpException(403, "Ne peut renommer une illustration avec un IdParcours");
            }

            var requete = _assembleurRequete.AssemblerRenommerIllustrationRequete(_currentInformationService.GetPortfolioId().Value, caseName);

            var retourServModifier = await _illustrationWF.ModifierIllustration(requete);
            // The obsolete state is cleared only when the rename succeeded. The JSON reports the
            // rename outcome either way.
            if (retourServModifier.EstSucces)
            {
                _outilsEstObsolete.RendreNonObsolete(_currentInformationService.GetPolicyId().Value);
            }

            var result = new
            {
                Succes = retourServModifier.EstSucces,
                CaseName = caseName
            };

            return Json(result);
        }

        /// <summary>
        /// Opens a saved portfolio. It checks access, copies the Snapshot schema into Common,
        /// stores the policy's product code in the session, marks calculation results as out of
        /// date, and redirects to the clients screen.
        /// </summary>
        [HttpGet]
        [Route("Ouvrir")]
        public async Task<ActionResult> Ouvrir(int portfolioId)
        {
            var portfolioReponse = await _mediator.RequestThrowAsync(new PortfolioQuery { PortfolioId = portfolioId });
            EntiteAutorisation.VerifierAccesAgent(portfolioReponse.Data.PolicyId, _currentInformationService.GetCurrentAgentSync().AgentId);

            var openPortfolioCommandResponse = await _mediator.RequestThrowAsync(new OpenPortfolioCommand
            {
                PortfolioId = portfolioId,
                DestinationSchema = SchemaName.Common,
                SourceSchema = SchemaName.Snapshot
            });
            var policy = await _mediator.RequestThrowAsync(new PolicyQuery
            {
                PolicyId = openPortfolioCommandResponse.Data.PolicyId
            });

            // The product code must be set before later screens build resource keys from it, as
            // CreerIllustrationASauvegarder does.
            _currentInformationService.SetProductCode(policy.Data.PolicyProductCode);

            // The flag update uses the non-throwing RequestAsync. Its response is not inspected
            // before the redirect.
            await _mediator.RequestAsync(new UpdatePolicyCalcFlagCommand
            {
                PolicyId = openPortfolioCommandResponse.Data.PolicyId,
                CalcResultsAreUpToDate = false
            });

            return RedirectToAction("AfficherClients", "Clients", new { policyId = openPortfolioCommandResponse.Data.PolicyId, lang = LocalizationHelper.GetTwoLetterLanguageFromCulture() });
        }

        /// <summary>
        /// Resolves a journey id to a portfolio and opens it. When resolution fails, portfolioId
        /// stays 0 and Ouvrir still runs, so the outcome depends on how PortfolioQuery treats id 0.
        /// </summary>
        [HttpGet]
        [Route("OuvrirParcours")]
        public async Task<ActionResult> OuvrirParcours(string parcoursId)
        {
            var reponse = await this._illustrationWF.ObtenirPortfolioIdDuParcours(parcoursId);
            var portfolioId = 0;
            if (reponse.EstSucces)
            {
                portfolioId = reponse.Donnees;
            }

            return await this.Ouvrir(portfolioId);
        }


        /// <summary>
        /// Sends the user to the clients screen for an existing policy, or back to InitContexte
        /// when the policy cannot be read or is reported as PolicyEntityNotFound.
        /// </summary>
        [HttpGet]
        [Route("Afficher")]
        public async Task<ActionResult> Afficher(int policyId)
        {
            var policeReponse = await _mediator.RequestAsync(new IPAPolicyExQuery { PolicyId = policyId });

            // The || operator reads Data only when the response holds no exception.
            if (policeReponse.HasException() || (policeReponse.Data.Messages.Any(x => x.MessageDescriptionId == "PolicyEntityNotFound")))
            {
                return new RedirectToRouteResult(new RouteValueDictionary { { "Controller", "Initialisation" }, { "Action", "InitContexte" } });
            }

            return new RedirectToRouteResult(new RouteValueDictionary { { "Controller", "Clients" }, { "policyId", policyId } });
        }

        /// <summary>
        /// Returns EstObsolete for a given id. A missing id yields only Succes false.
        /// </summary>
        [HttpGet]
        [Route("{policeId}/ObtenirEstObsolete")]
        public async Task<ActionResult> ObtenirEstObsolete(int? policeId)
        {
            if (policeId.HasValue)
            {
                var result = new
                {
                    Succes = true,
                    EstObsolete = _outilsEstObsolete.EstObsolete(policeId.Value)
                };
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            else
            {
                var result = new
                {
                    Succes = false
                };
                return Json(result, JsonRequestBehavior.AllowGet);
            }
        }
        

        /// <summary>
        /// Returns the state the client needs for one policy: ids, description, snapshot presence,
        /// obsolete flags, calculation freshness, guest authorization, ownership and journey
        /// membership. An unreadable or missing policy yields Succes false with the id echoed.
        /// </summary>
        [HttpGet]
        [Route("{policeId}/ObtenirInfoPolice")]
        public async Task<ActionResult> ObtenirInfoPolice(int? policeId)
        {
            if (policeId.HasValue)
            {
                var policeReponse = await _mediator.RequestAsync(new PolicyQuery { PolicyId = policeId.Value });
                if (policeReponse.HasException() || (policeReponse.Data.Messages.Any(x => x.MessageDescriptionId == "PolicyEntityNotFound")))
                {
                    var resultInvalid = new
                    {
                        Succes = false,
                        PoliceId = policeId.Value
                    };
                    return Json(resultInvalid, JsonRequestBehavior.AllowGet);
                }

                // EstParcours is true whenever the policy has a non-empty IdParcours. The same
                // test blocks save, rename and new proposal elsewhere.
                var ipaPolicyExMinQueryResponse = await _mediator.RequestAsync(new IPAPolicyExMinQuery() { PolicyId = policeId.Value });

                var result = new
                {
                    Succes = true,
                    PoliceId = policeReponse.Data.PolicyId,
                    PortfolioId = policeReponse.Data.PortfolioId,
                    DesignationDossier = policeReponse.Data.Description,
                    ExistsInSnapshotContext = policeReponse.Data.ExistsInSnapshotContext,
                    EstObsolete = _outilsEstObsolete.EstObsolete(policeId.Value),
                    EstObsoletePlateforme = _outilsEstObsolete.PlateformeEstObsolete(policeId.Value),
                    CalcResultsAreUpToDate = policeReponse.Data.CalcResultsAreUpToDate,
                    Autorisation = FendeVan.Clients.Quanedor.Core.Infrastructure.Securite.Autorisation.EstInvite,
                    EstProprietaire = policeReponse.Data.IsOwner,
                    EstParcours = !string.IsNullOrEmpty(ipaPolicyExMinQueryResponse.Data.IdParcours)
                };

                return Json(result, JsonRequestBehavior.AllowGet);
            }
            else
            {
                var result = new
                {
                    Succes = false,
                };
                return Json(result, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Maps a premium frequency change onto UpdateIPAPolicyExCommand and runs it. Succes is
        /// true whenever execution gets this far, and the queued callbacks are returned to the
        /// client.
        /// </summary>
        [HttpPost]
        [Route("FrequencePrimeChange")]
        public async Task<ActionResult> FrequencePrimeChange(FieldChangeInputModel fieldChangeModel)
        {
            var updatePolicyCommand = Mapper.Map<FieldChangeInputModel, UpdateIPAPolicyExCommand>(fieldChangeModel);
            var updatePolicyCommandValidationResponse = await _mediator.RequestThrowAsync(updatePolicyCommand);

            var callbackNotifications = FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR.Notifications.Obtenir();

            var result = new
            {
                Succes = true,
                Callbacks = callbackNotifications
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Maps the save data to the save dialog model, attaches the policyholders and proposes a
        /// default name made of the first policyholder's name and a product family label.
        /// </summary>
        private async Task<SauvegarderIllustrationViewModel> CreerIllustrationASauvegarder(SavePortfolioQueryResponse savePortfolioQueryResponse)
        {
            var illustrationASauvegarderModel = Mapper.Map<SavePortfolioQueryResponse, Models.SauvegarderIllustrationViewModel>(savePortfolioQueryResponse);

            illustrationASauvegarderModel.Preneurs = await ObtenirPreneurs(savePortfolioQueryResponse.PortfolioId, savePortfolioQueryResponse.PoliceId);

            var famille = string.Empty;
            if (illustrationASauvegarderModel.PolicyProductCodes.Any())
            {
                // The resource key is "famille." plus the session product code, a dot, the first
                // policy product code and ".rech". A missing key makes GetString return null,
                // which then counts as empty.
                famille = Labels.ResourceManager.GetString("famille." + _currentInformationService.GetProductCode() + "." + illustrationASauvegarderModel.PolicyProductCodes[0] + ".rech");
            }

            // string.Join treats null as empty, and Trim removes a leftover space. For example,
            // holder "A" and family "F" give "A F". No holder and family "F" give "F". Neither
            // gives an empty string.
            illustrationASauvegarderModel.NomIllustration = string.Join(" ", illustrationASauvegarderModel.Preneurs.Select(x => x.NomAssurePreneur).FirstOrDefault(), famille).Trim();

            return illustrationASauvegarderModel;
        }

        /// <summary>
        /// Same mapping as the save dialog but without a default name. Only the policyholders are
        /// added.
        /// </summary>
        private async Task<RenommerIllustrationViewModel> CreerIllustrationRenommer(SavePortfolioQueryResponse savePortfolioQueryResponse)
        {
            var illustrationARenommerModel = Mapper.Map<SavePortfolioQueryResponse, Models.RenommerIllustrationViewModel>(savePortfolioQueryResponse);

            illustrationARenommerModel.Preneurs = await ObtenirPreneurs(savePortfolioQueryResponse.PortfolioId, savePortfolioQueryResponse.PoliceId);

            return illustrationARenommerModel;
        }
        
        /// <summary>
        /// Collects policyholders: companies for the policy first, then individuals of the
        /// portfolio, keeping only entries mapped with EstPreneur. A null policyId falls back to
        /// the session policy.
        /// </summary>
        private async Task<List<PreneurViewModel>> ObtenirPreneurs(int portfolioId, int? policyId)
        {
            var preneursIndividus = await _mediator.RequestThrowAsync(new IPAParticipantsExQuery { PortfolioId = portfolioId });

            var preneursEntreprises = await _mediator.RequestThrowAsync(new IPAEntreprisesQuery { PoliceId = policyId ?? _currentInformationService.GetPolicyId().Value });

            var listePreneurs = Mapper.Map<List<IPAEntreprise>, List<PreneurViewModel>>(preneursEntreprises.Data.IPAEntreprises.ToList()).Where(f => f.EstPreneur).ToList();
            listePreneurs.AddRange(Mapper.Map<List<ParticipantInformation>, List<PreneurViewModel>>(preneursIndividus.Data.Participants.ToList()).Where(f => f.EstPreneur).ToList());

            return listePreneurs;
        }

        /// <summary>
        /// Returns the close-without-saving confirmation for the given policy. It has no other
        /// effect.
        /// </summary>
        [HttpGet]
        public ActionResult AfficherFermerSansSauvegarder(int policyId)
        {
            var model = new FermerSansSauvegarderViewModel { PolicyId = policyId };
            return PartialView("_fermerSansSauvegarderPartial", model);
        }


        /// <summary>
        /// Restores several saved illustrations into the working schema. Every id is
        /// access-checked, but the first id is skipped during restoring. The remaining ids are
        /// filtered lazily by ValiderAccesPolice as the loop advances. The first failure stops the
        /// loop. For example, [10,11,12] restores 11 and then 12, and if 11 fails, 12 is never
        /// touched and Succes is false.
        /// </summary>
        [HttpPost]
        [Route("OuvrirMultiIllustrations")]
        public async Task<ActionResult> OuvrirMultiIllustrations(int[] idIllustrations)
        {
            var agentId = _currentInformationService.GetCurrentAgentSync().AgentId;

            foreach (int idIllustration in idIllustrations)
            {
                EntiteAutorisation.VerifierAccesAgent(idIllustration, agentId);
            }

            var succes = true;
            int AgentId = _currentInformationService.GetCurrentAgentSync().AgentId;

            foreach (var policyId in idIllustrations.Skip(1).Where(x => ValiderAccesPolice(x,AgentId)))
            {
                if (!(await RestaurerSnapshot(policyId)))
                {
                    succes = false;
                    break;
                }

                var UpdatePolicyCalcFlagCommandResponse = await _mediator.RequestAsync(new UpdatePolicyCalcFlagCommand
                {
                    PolicyId = policyId,
                    CalcResultsAreUpToDate = false
                });

                // Only an exception counts as failure here. An error reported inside the response
                // does not stop the loop.
                if (UpdatePolicyCalcFlagCommandResponse.HasException())
                {
                    succes = false;
                    break;
                }
            }

            return Json(new { Succes = succes }, JsonRequestBehavior.AllowGet);
        }
        
        /// <summary>
        /// Copies a policy's portfolio from Snapshot into Common as an opening. Success is the
        /// absence of errors on the command response.
        /// </summary>
        private async Task<bool> RestaurerSnapshot(int illustrationId)
        {
            var policyQueryReponse = await _mediator.RequestThrowAsync(new PolicyQuery { PolicyId = illustrationId });
            var saveCaseCommandResponse = await _mediator.RequestThrowAsync(new SavePortfolioCommand
            {
                PortfolioId = policyQueryReponse.Data.PortfolioId,
                OpeningCase = true,
                SourceSchema = SchemaName.Snapshot,
                DestinationSchema = SchemaName.Common
            });

            return !saveCaseCommandResponse.HasError();
        }

        /// <summary>
        /// An agent id of 0 denies access without querying. Otherwise the synchronous
        /// IPAPolicyAccessQuery decides through its AAcces flag.
        /// </summary>
        private bool ValiderAccesPolice(int illustrationId, int agentId)
        {
            if(agentId != 0)
            {
                var iPAPolicyAccessQueryResponse = _mediator.Request(new IPAPolicyAccessQuery { PolicyId = illustrationId, AgentId = agentId });
                return iPAPolicyAccessQueryResponse.Data.AAcces;
            }
            return false;
        }

        #region Reference

        /// <summary>
        /// Shows an empty reference matching dialog, or returns 401 to users outside the network
        /// that AppartientAuReseaux checks.
        /// </summary>
        [HttpGet]
        [Autorisation("DSIGN_ISAUVILLUSTR")]
        public async Task<ActionResult> ApparierReference()
        {
            if (!AppartientAuReseauCaissassurance())
            {
                    return new HttpUnauthorizedResult();
            }

            return PartialView("_apparierReferencePartial", new ApparierReferenceViewModel());
        }

        /// <summary>
        /// Looks up a referral number through the REST service and shows the result with validation
        /// messages. Any failure, HTTP or exception, ends up as message codes shown in the same
        /// dialog.
        /// </summary>
        [HttpGet]
        [Autorisation("DSIGN_ISAUVILLUSTR")]
        public async Task<ActionResult> RechercherReference(string noReference)
        {
            _log.Debug("Début : RechercherReference");

            if (!AppartientAuReseauCaissassurance())
            {
                return new HttpUnauthorizedResult();
            }

            // The token is issued for the principal of the current thread, with the audience taken
            // from the IPA_URI_DSIGN_I setting.
            var claimsPrincipal = new ClaimsPrincipal(Thread.CurrentPrincipal);
            ApparierReference apparierReference = null;

            try
            {

                _log.Info("RechercherReference => Obtenir le jeton.");
                var bearerToken = _tokenGen.ObtenirJeton(claimsPrincipal, ConfigurationManager.AppSettings["IPA_URI_DSIGN_I"]);

                // The reference number is appended as a path segment to the
                // BASEURL_ApparierReferenceIPA setting.
                var urlComplete = Flurl.Url.Combine(ConfigurationManager.AppSettings["BASEURL_ApparierReferenceIPA"], noReference);
                const string apiVersion = "1.0";
                var langue = LocalizationHelper.GetTwoLetterLanguageFromCulture();
                
                // Obtenir l'apparier référence
                _log.Info($"RechercherReference => Appel du service ApparierReference IPA (API-Version={apiVersion}|Accept-language={langue}) : url<<{urlComplete}");
                var retourMSReference = _appelRest.Get<ApparierReference>(urlComplete, apiVersion, langue, bearerToken);
                _log.Info("Code de retour recu :" + retourMSReference.CodeHttpRetour.ToString());

                // Only HTTP 200 yields the returned object. Any other code is turned into a single
                // message holding the response's Message text.
                if (retourMSReference.CodeHttpRetour == 200)
                {
                    apparierReference = retourMSReference.ObjetRetourRequete;
                    _log.Debug("RechercherReference Référence trouvé.");
                }
                else
                {
                    _log.Info($"RechercherReference Message erreur Http : {retourMSReference.Message}");
                    apparierReference = new ApparierReference
                    {
                        NoMessage = new List<string> { retourMSReference.Message }
                    };
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, leaving apparierReference null so the
                // fallback below applies.
                _log.Error($"RechercherReference Erreur non géré : {ex}");
            }

            // A null result, whether from an exception or a null body on 200, becomes the single
            // code IPA0285.
            if (apparierReference == null)
            {
                apparierReference = new ApparierReference { NoMessage = new List<string> { "IPA0285" } };
                _log.Debug("Creation du message IPA0285 car apparierreferencenull");
            }

            // NoReferenceEstValide is true when no message has Error severity. An empty list also
            // counts as valid, because All on an empty sequence returns true.
            var messagesValidation = AssemblerMessagesValidation(apparierReference.NoMessage);
            _log.Debug("message de validation assemble");
            var viewModel = new ApparierReferenceViewModel
            {
                NoReference = noReference,
                Messages = messagesValidation,
                NoReferenceEstValide = messagesValidation.All(x => x.Severite != MessageSeverity.Error),
                ClientRefere = apparierReference.ClientRefere,
                TransitRemunere = apparierReference.TransitRemunere,
                TransitSource = apparierReference.TransitReference,
                CodeOrigineCapsil = apparierReference.CodeOrigineCapsil
            };

            _log.Debug("Fin : RechercherReference");
            return PartialView("_apparierReferencePartial", viewModel);
        }

        /// <summary>
        /// Stores the chosen reference, transits and origin code for the session policy. It returns
        /// an empty result without inspecting the workflow response, and non-network users get 401.
        /// </summary>
        [HttpPost]
        [Autorisation("DSIGN_ISAUVILLUSTR")]
        public async Task<ActionResult> ApparierReference(string noReference, string transitRemunere, string transitSource, string codeOrigineCapsil)
        {
            if (!AppartientAuReseauCaissassurance())
            {
                return new HttpUnauthorizedResult();
            }

            var requete = _assembleurRequete.AssemblerApparierReferenceRequete(_currentInformationService.GetPolicyId().Value,noReference, transitRemunere, transitSource, codeOrigineCapsil);
            await _illustrationWF.ApparierReference(requete);

            return new EmptyResult();
        }

        /// <summary>
        /// Network membership test shared by the three reference actions.
        /// </summary>
        private static bool AppartientAuReseauCaissassurance()
        {
            return FendeVan.Clients.Quanedor.Core.Infrastructure.Securite.Autorisation.AppartientAuReseaux("9");
        }

        /// <summary>
        /// Turns message codes into displayable messages. Null or empty input gives an empty list.
        /// If any code has no label, the whole list is replaced by the single IPA0285 entry. For
        /// example, ["IPA0279", "X"] where X has no label yields only IPA0285.
        /// </summary>
        private List<ApparierReferenceViewModel.MessageValidation> AssemblerMessagesValidation(IReadOnlyCollection<string> noMessages)
        {
            var messagesValidation = new List<ApparierReferenceViewModel.MessageValidation>();
            if (noMessages != null && noMessages.Any())
            {
                messagesValidation.AddRange(noMessages.Select(InitMessageValidation));

                var messagesValidationSansMessage = messagesValidation.Where(x => string.IsNullOrEmpty(x.Message)).ToList();
                if (messagesValidationSansMessage.Any())
                {
                    _log.Info($"Les codes de messages suivant sont introuvables: {string.Join(", ", messagesValidationSansMessage.Select(x => x.NoMessage))}");
                    messagesValidation.Clear();
                    messagesValidation.Add(InitMessageValidation("IPA0285"));
                }
            }

            return messagesValidation;
        }

        /// <summary>
        /// The label key is "message." plus the code. The four listed codes are errors, and every
        /// other code is a warning.
        /// </summary>
        private static ApparierReferenceViewModel.MessageValidation InitMessageValidation(string noMessage)
        {
            var severiteErreur = new List<string>() { "IPA0279", "IPA0283", "IPA0284", "IPA0285" };
            var messageValidation = new ApparierReferenceViewModel.MessageValidation
            {
                NoMessage = noMessage,
                Message = ResourceHelper.GetLabelOrNull($"message.{noMessage}"),
                Severite = severiteErreur.Contains(noMessage) ? MessageSeverity.Error : MessageSeverity.Warning
            };

            return messageValidation;
        }
        #endregion
    }
}
