/*
 * An ASP.NET MVC controller that serves the clients tab of a policy: it shows the policy's insured
 * clients, its policyholders and its companies, and lets the page add, edit and delete them.
 * Full-page actions call InitialiserContexte and then build a ClientsViewModel through
 * TraitementClients. AJAX actions return JSON that carries a success flag and the pending items
 * from Notifications.Obtenir(). Each action takes the policy id from _currentInformationService
 * rather than from a parameter, and the add and delete actions first ask the mediator for the
 * policy's limits. Field-change actions map a FieldChangeInputModel to a command with AutoMapper,
 * check access to the targeted entity through EntiteAutorisation, and then send the command
 * through the mediator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using VALVIVIO.IPA.Service.Client.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Insureds.Commands;
using FendeVan.Core.Workflows.Insureds.Queries;
using ShortBus;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using IClient = VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClient;
using PreneurViewModel = FendeVan.Clients.Quanedor.Web.Models.PreneurViewModel;
using ClientViewModel = FendeVan.Clients.Quanedor.Web.Models.ClientViewModel;
using UpdatePolicyCommandResponse = FendeVan.Core.Workflows.Policies.Commands.UpdatePolicyCommandResponse;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    using Notifications = FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR.Notifications;

    /// <summary>
    /// Every attribute route below hangs off this prefix, yet no action declares a policyId
    /// parameter; each one reads the policy through _currentInformationService instead.
    /// </summary>
    [RoutePrefix("{lang}/Clients/{policyId}")]
    public class ClientsController : BaseController
    {
        private readonly IAssembleurRequeteServiceProtection _assembleurRequeteServiceProtection;
        private readonly IFendeVanDbContextFactory _dbFactory;
        /// <summary>
        /// Supplies the client lists for the page, the preneur list and the new client's nearest
        /// age, and performs client deletion.
        /// </summary>
        private readonly IClient _serviceClient;
        private readonly IPersonneMorale _servicePersonneMorale;
        /// <summary>
        /// After AjouterClient creates a client, this is called with the policy id to mark the
        /// policy obsolete.
        /// </summary>
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        /// <summary>
        /// Builds a client's smoker-status choices from the client's age; it is handed to the
        /// client view-model assembler and is also used directly for a newly added client.
        /// </summary>
        private readonly IListeStatutFumeur _listeStatutFumeur;


        /// <summary>
        /// The shared services go to BaseController together with OngletNavigation.Clients, which
        /// fixes this controller's tab; the constructor keeps only the services that the actions
        /// here call themselves.
        /// </summary>
        public ClientsController(IMediator mediator, ICurrentInformationService currentInformationService, IProtection serviceProtection, IResourceTool resourceTool, IFendeVanDbContextFactory dbContextFactory, IClient serviceClient, IPersonneMorale servicePersonneMorale,  ICotationSpecialePolice cotationSpecialePolice, IAssembleurRequete assembleurRequete, IAssembleurRequeteServiceProtection assembleurRequeteServiceProtection, IOutilsEstObsolete outilsEstObsolete, IProduitPolice serviceProduitPolice, IProduitProtection serviceProduitProtection, IConfigurationProduit serviceConfigurationProduit, ISommaireHelper sommaireHelper, IListeStatutFumeur ListeStatutFumeur)
            : base(mediator, currentInformationService, serviceProtection, cotationSpecialePolice, assembleurRequete, OngletNavigation.Clients, serviceProduitPolice, serviceProduitProtection, serviceConfigurationProduit, sommaireHelper)
        {
            _dbFactory = dbContextFactory;
            _servicePersonneMorale = servicePersonneMorale;
            _serviceClient = serviceClient;
            _outilsEstObsolete = outilsEstObsolete;
            _assembleurRequeteServiceProtection = assembleurRequeteServiceProtection;
            _listeStatutFumeur = ListeStatutFumeur;
        }

        [HttpGet, Route]
        public async Task<ActionResult> AfficherClients()
        {
            // GetPolicyId returns a nullable int, so .Value throws InvalidOperationException when
            // no policy is set for the current request.
            int policyId = _currentInformationService.GetPolicyId().Value;
            // This must run before the view is built so that the base class has its context for
            // the clients tab.
            await InitialiserContexte(policyId, OngletNavigation.Clients);

            var policyExQuery = new IPAPolicyExQuery() {PolicyId = policyId};
            var policyExQueryResponse = await _mediator.RequestThrowAsync<IPAPolicyExQueryResponse>(policyExQuery);
            var clientsModel = await TraitementClients(policyExQueryResponse);

            // The flag is the only thing that differs from AfficherClientsPremiereConnexion, which
            // sets it to true on the same model.
            clientsModel.PremiereConnexion = false;
            return View("Clients", clientsModel);
        }


        [HttpGet, Route("InfoClient")]
        public async Task<ActionResult> AfficherClientsPremiereConnexion()
        {
            int policyId = _currentInformationService.GetPolicyId().Value;
            await InitialiserContexte(policyId, OngletNavigation.Clients);

            IPAPolicyExQuery policyExQuery = new IPAPolicyExQuery() { PolicyId = policyId };
            var policyExQueryResponse = await _mediator.RequestThrowAsync<IPAPolicyExQueryResponse>(policyExQuery);
            var clientsModel = await TraitementClients(policyExQueryResponse);
            clientsModel.PremiereConnexion = true;

            return View("Clients", clientsModel);
        }

        /// <summary>
        /// Assembles the whole clients page from one policy query response, and also fills ViewBag
        /// with the summary, the policy id and the special-quote flag as a side effect.
        /// </summary>
        private async Task<ClientsViewModel> TraitementClients(Response<IPAPolicyExQueryResponse> policyExQueryResponse)
        {
            // The summary is refreshed first because its validation messages are passed straight
            // into ObtenirSommaire on the next line; reversing the two calls would leave the
            // summary without them.
            var commandResponseActualiserPrimesCommandResponse = await ActualiserSommaire(policyExQueryResponse.Data.PolicyId);
            
            ViewBag.Sommaire = await ObtenirSommaire(policyExQueryResponse.Data.PolicyId, commandResponseActualiserPrimesCommandResponse.Data.ValidationMessages);

            ClientsViewModel clientsModel = new ClientsViewModel();
            // ToList materialises the service result once so that the assembler works over a fixed
            // list.
            var infosClients = _serviceClient.ObtenirClients(policyExQueryResponse.Data.PolicyId).ToList();


            var assembleurClientViewModel = new Assembleurs.ClientViewModel(_listeStatutFumeur);

            clientsModel.PolicyId = policyExQueryResponse.Data.PolicyId;
            // The province arrives as a number and is cast to the ProvinceAbrg enum the view
            // expects.
            clientsModel.CodeProvince = (ProvinceAbrg)policyExQueryResponse.Data.Province;
            clientsModel.Clients = assembleurClientViewModel.AssemblerListeInfoClient(infosClients);
            // Preneurs come from a separate, filtered client query; see InitialiserPreneursAssure.
            clientsModel.Preneurs = await InitialiserPreneursAssure(policyExQueryResponse.Data.PortfolioId, policyExQueryResponse.Data.PolicyId);
            clientsModel.PortfolioId = policyExQueryResponse.Data.PortfolioId;
            clientsModel.Entreprises = Mapper.Map<List<IPAEntreprise>, List<EntrepriseViewModel>>(policyExQueryResponse.Data.Entreprises);
            // The same company list is mapped a second time into the preneur-company view model,
            // so one list feeds both the companies section and the policyholder choices.
            clientsModel.PreneursEntreprises = Mapper.Map<List<IPAEntreprise>, List<PreneurEntrepriseViewModel>>(policyExQueryResponse.Data.Entreprises);
            // Existing clients are stamped with the policy id and EstNouveau = false, whereas
            // AjouterClient sets EstNouveau = true on the one client it renders.
            clientsModel.Clients.ForEach(c => { c.PolicyId = policyExQueryResponse.Data.PolicyId; c.EstNouveau = false; });
            ViewBag.policyId = policyExQueryResponse.Data.PolicyId;
            ViewBag.EstCotationSpeciale = policyExQueryResponse.Data.EstCotationSpeciale;

            var planLimitsInformation = await _mediator.RequestThrowAsync<IPAPolicyLimitQueryResponse>(new IPAPolicyLimitQuery() { PolicyId = policyExQueryResponse.Data.PolicyId });
            // A shared ceiling blocks both kinds of addition: for example, if InsuredMaxReached is
            // false but SumClientEntrepriseMaxReached is true, both this flag and the company flag
            // below become true.
            clientsModel.NombreClientMaximumAtteint = planLimitsInformation.Data.InsuredMaxReached || planLimitsInformation.Data.SumClientEntrepriseMaxReached;
            clientsModel.NombreEntrepriseMaximumAtteint = planLimitsInformation.Data.EntrepriseMaxReached || planLimitsInformation.Data.SumClientEntrepriseMaxReached;

            return clientsModel;
        }

        /// <summary>
        /// Adds an insured and then returns the whole rebuilt clients page, not a fragment.
        /// </summary>
        [HttpGet, Route("AjouterEnfant")]
        public async Task<ActionResult> AjouterEnfant()
        {
            int? policyId = _currentInformationService.GetPolicyId();
            await InitialiserContexte(policyId, OngletNavigation.Clients);

            var planLimitsInformation = await _mediator.RequestThrowAsync<IPAPolicyLimitQueryResponse>(new IPAPolicyLimitQuery() { PolicyId = policyId.Value });
            // When the limit is reached, this action answers with a JSON error object instead of
            // the Clients view.
            if (planLimitsInformation.Data.SumClientEntrepriseMaxReached || planLimitsInformation.Data.InsuredMaxReached)
            {
                var error = new { success = false, message = "Le nombre maximum de client/entreprise est atteint. L'ajout n'est plus permis", notifications = Notifications.Obtenir() };
                return Json(error, JsonRequestBehavior.AllowGet);
            }

            // ConnectionId is fixed to "0" here, whereas AjouterClient passes through the caller's
            // connectionID.
            var createInsuredCommandResponse = await _mediator.RequestThrowAsync<CreateInsuredCommandResponse>(new CreateInsuredCommand() { PolicyId = policyId.Value ,ConnectionId="0"});
            
            // The policy is queried again after creation so that the rebuilt page includes the new
            // insured.
            var policyExQuery = new IPAPolicyExQuery() { PolicyId = policyId.Value };
            var policyExQueryResponse = await _mediator.RequestThrowAsync<IPAPolicyExQueryResponse>(policyExQuery);
            
            var clientsModel = await TraitementClients(policyExQueryResponse);
            clientsModel.PremiereConnexion = false;
            return View("Clients", clientsModel);
        }

        /// <summary>
        /// Unlike AjouterEnfant, this does not call InitialiserContexte; it renders only the newly
        /// created client as partial HTML inside JSON, for the page to insert.
        /// </summary>
        [HttpGet, Route("AjouterClient")]
        public async Task<ActionResult> AjouterClient(string connectionID)
        {
            int? policyId = _currentInformationService.GetPolicyId();

            var planLimitsInformation = await _mediator.RequestThrowAsync<IPAPolicyLimitQueryResponse>(new IPAPolicyLimitQuery() { PolicyId = policyId.Value });
            if (planLimitsInformation.Data.SumClientEntrepriseMaxReached || planLimitsInformation.Data.InsuredMaxReached)
            {
                var error = new {success = false, message="Le nombre maximum de client/entreprise est atteint. L'ajout n'est plus permis", notifications = Notifications.Obtenir()};
                return Json(error, JsonRequestBehavior.AllowGet);
            }
            
            var createInsuredCommandResponse = await _mediator.RequestThrowAsync<CreateInsuredCommandResponse>(new CreateInsuredCommand() { PolicyId = policyId.Value, ConnectionId = connectionID });
            // Runs only after creation succeeds, since the early-return limit check above exits
            // before any insured is created.
            _outilsEstObsolete.RendreObsolete(policyId.Value);


            var clients = new List<ClientViewModel>(){Mapper.Map<ClientViewModel>(createInsuredCommandResponse.Data.Insured)};
            // All is used here for its side effect: the assignment expression evaluates to true,
            // so All never stops early and sets EstNouveau on every non-null element (here the
            // single mapped client).
            clients.Where(c=>c!=null).All(c => c.EstNouveau = true);

            var clientsModel = new ClientsViewModel()
            {
                Clients = clients,
                PolicyId = policyId.Value
            };

            var infosClients = _serviceClient.ObtenirClients(policyId.Value);
            // The nearest age is not part of the mapped insured, so it is read from the client
            // service. First throws if the newly created insured id is not in that list.
            var infoClient =  infosClients.First(x => x.InsuredId == createInsuredCommandResponse.Data.Insured.InsuredId);
            clientsModel.Clients[0].AgePlusProche = infoClient.AgePlusProche;

            // The smoker choices depend on the client's age, so they are built after mapping and
            // are not copied from the command response.
            clientsModel.Clients[0].StatutsFumeur = _listeStatutFumeur.FaireLaListe(clientsModel.Clients[0].Age);

            var json = new { success = true, content = RenderPartialViewToString("_ListeClientsPartial", clientsModel), notifications = Notifications.Obtenir() };
            return Json(json, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Deletes one insured. When there is no current policy, it skips every step and returns
        /// success = false.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> SupprimerClient(int clientID, string connectionID)
        {
            bool estSucces = false;
            int? policyId = _currentInformationService.GetPolicyId();

            if (policyId.HasValue)
            {
                // Access to the insured is checked against the current policy before any limit
                // query or deletion happens.
                EntiteAutorisation.VerifierAccesInsured(policyId.Value, clientID);
                var planLimitsInformation = await _mediator.RequestThrowAsync<IPAPolicyLimitQueryResponse>(new IPAPolicyLimitQuery() { PolicyId = policyId.Value });
                // Deletion is refused once the policy is at its minimum number of insureds; that
                // response has an empty message and no notifications.
                if (planLimitsInformation.Data.InsuredMinReached)
                {
                    var error = new { success = false, message = "" };
                    return Json(error, JsonRequestBehavior.AllowGet);
                }

                // The success flag comes from the service's EstSucces, not from the absence of an
                // exception.
                ReponseService reponseSupprimerClient = await _serviceClient.SupprimerClient(clientID, policyId.Value);
                estSucces = reponseSupprimerClient.EstSucces;
            }

            var result = new { success = estSucces, notifications = Notifications.Obtenir() };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Follows the common field-change pattern, but returns the notifications under the key
        /// "callbacks" rather than "notifications".
        /// </summary>
        [HttpPost, Route("ClientFieldChange")]
        public async Task<ActionResult> ClientFieldChange(FieldChangeInputModel fieldChangeModel)
        {
            var updateInsuredCommand = Mapper.Map<FieldChangeInputModel, UpdateInsuredCommand>(fieldChangeModel);
            // The access check needs the EntityId produced by the mapping, so it has to follow the
            // Mapper call.
            EntiteAutorisation.VerifierAccesInsured(_currentInformationService.GetPolicyId().Value, updateInsuredCommand.EntityId);

            var updateInsuredCmdResponse = await _mediator.RequestThrowAsync<UpdateInsuredCommandResponse>(updateInsuredCommand);

            var callbacks = Notifications.Obtenir();
            // Success means only that the mediator response reports no exception.
            var result = new { success = !updateInsuredCmdResponse.HasException(), callbacks };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the policyholder list partial. When either the policy or the portfolio id is
        /// missing, both lists stay empty and the partial still renders.
        /// </summary>
        [HttpGet, Route("AfficherPreneurs")]
        public async Task<ActionResult> AfficherPreneurs()
        {
            int? policyId = _currentInformationService.GetPolicyId();
            int? portfolioId = _currentInformationService.GetPortfolioId();

            var preneurs = new List<PreneurViewModel>();
            var preneursEntreprises = new List<PreneurEntrepriseViewModel>();

            if (policyId.HasValue && portfolioId.HasValue)
            {
                preneurs = await InitialiserPreneursAssure(portfolioId.Value, policyId.Value);
                preneursEntreprises = await InitialiserPreneursEntreprises(policyId.Value);
            }

            var listePreneurs = new PreneursViewModel()
            {
                Individus = preneurs,
                PreneursEntreprises = preneursEntreprises
            };

            // Setting the prefix makes the partial's input names start with "Preneur[0]", so they
            // bind under that name when posted back.
            ViewBag.TemplateInfo = new TemplateInfo
            {
                HtmlFieldPrefix = "Preneur[0]"
            };

            return PartialView("_ListePreneursPartial",listePreneurs);
        }

        [HttpPost, Route("PreneurFieldChange")]
        public async Task<ActionResult> PreneurFieldChange(FieldChangeInputModel fieldChangeModel)
        {
            UpdateParticipantCommand updateParticipantCommand = Mapper.Map<FieldChangeInputModel, UpdateParticipantCommand>(fieldChangeModel);
            // Preneurs are checked as participants, which is a different authorisation check from
            // the one used for insureds.
            EntiteAutorisation.VerifierAccesParticipant(_currentInformationService.GetPolicyId().Value, updateParticipantCommand.EntityId);

            var updateInsuredCmdResponse = await _mediator.RequestThrowAsync<UpdateParticipantCommandResponse>(updateParticipantCommand);

            var estSucces = !updateInsuredCmdResponse.HasException();
            var result = new { success = estSucces, notifications = Notifications.Obtenir() };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The clients are fetched with the policy id and the extra argument 18, and the assembled
        /// result is what the code names preneursMajeur; the portfolio id is accepted but is not
        /// read in this body.
        /// </summary>
        private async Task<List<PreneurViewModel>> InitialiserPreneursAssure(int portfolioId, int policyId)
        {
            IList<IInfoClient> infosClients = _serviceClient.ObtenirClients(policyId, 18).ToList();
            var assembleurPreneurViewModel = new Assembleurs.PreneurViewModel();
            var preneursMajeur = assembleurPreneurViewModel.AssemblerListeInfoClient(infosClients);
            return preneursMajeur;
        }

        [HttpPost, Route("PolicyFieldChange")]
        public async Task<ActionResult> PolicyFieldChange(FieldChangeInputModel fieldChangeModel)
        {
            // The same mapping-then-authorise pattern applies, here with the policy itself as the
            // target entity.
            UpdateIPAPolicyExCommand updatePolicyCommand = Mapper.Map<FieldChangeInputModel, UpdateIPAPolicyExCommand>(fieldChangeModel);
            EntiteAutorisation.VerifierAccesPolicy(_currentInformationService.GetPolicyId().Value, updatePolicyCommand.EntityId);

            var updateInsuredCmdResponse = await _mediator.RequestThrowAsync<UpdatePolicyCommandResponse>(updatePolicyCommand);

            bool estSucces = !updateInsuredCmdResponse.HasException();
            var result = new { success = estSucces, notifications = Notifications.Obtenir() };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The company limit combines EntrepriseMaxReached with the shared ceiling. Its error
        /// message comes from the Labels resources and carries no notifications.
        /// </summary>
        [HttpGet, Route("AjouterEntreprise")]
        public async Task<ActionResult> AjouterEntreprise(string connectionID)
        {
            
            var planLimitsInformation = await _mediator.RequestThrowAsync<IPAPolicyLimitQueryResponse>(new IPAPolicyLimitQuery() { PolicyId = _currentInformationService.GetPolicyId().Value });
            if (planLimitsInformation.Data.SumClientEntrepriseMaxReached || planLimitsInformation.Data.EntrepriseMaxReached)
            {
                var error = new { success = false, message = Labels.message_IPA0023 };
                return Json(error, JsonRequestBehavior.AllowGet);
            }

            var createEntrepriseCommandResponse = await _mediator.RequestThrowAsync<CreateIPAEntrepriseCommandResponse>(new CreateIPAEntrepriseCommand() { PolicyId = _currentInformationService.GetPolicyId().Value ,ConnectionId = connectionID}); 
            
            // Only the new company is rendered, wrapped in a one-item list because
            // _ListeEntreprisesPartial takes a list.
            var Entreprises = new List<EntrepriseViewModel>(){Mapper.Map<IPAEntreprise,EntrepriseViewModel>(createEntrepriseCommandResponse.Data.IPAEntreprise)};
            

                      
            var json = new { success = true, content = RenderPartialViewToString("_ListeEntreprisesPartial", Entreprises), notifications = Notifications.Obtenir() };
            return Json(json, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// The parameter is nullable, but .Value throws if it is null; its one caller here passes a
        /// value checked by HasValue.
        /// </summary>
        private async Task<List<PreneurEntrepriseViewModel>> InitialiserPreneursEntreprises(int? policyId)
        {
            var IPAEntreprises = await _mediator.RequestThrowAsync<IPAEntreprisesQueryResponse>(new IPAEntreprisesQuery() { PoliceId = policyId.Value });
            return Mapper.Map<List<IPAEntreprise>, List<PreneurEntrepriseViewModel>>(IPAEntreprises.Data.IPAEntreprises);
        }

        [HttpGet, Route("AfficherEntreprises")]
        public async Task<ActionResult> AfficherEntreprises()
        {
            int? policyId = _currentInformationService.GetPolicyId();
            // Reads the companies directly through the mediator, without the context or summary
            // work done by the full-page actions.
            var IPAEntreprises =  await _mediator.RequestThrowAsync<IPAEntreprisesQueryResponse>(new IPAEntreprisesQuery() { PoliceId = policyId.Value});
            List<EntrepriseViewModel> entreprises = Mapper.Map<List<IPAEntreprise>, List<EntrepriseViewModel>>(IPAEntreprises.Data.IPAEntreprises);

            return PartialView("_EntreprisePartial", entreprises);
        }

        [HttpPost, Route("EntrepriseFieldChange")]
        public async Task<ActionResult> EntrepriseFieldChange(FieldChangeInputModel fieldChangeModel)
        {
            UpdateIPAEntrepriseCommand updateEntrepriseCommand = Mapper.Map<FieldChangeInputModel, UpdateIPAEntrepriseCommand>(fieldChangeModel);
            // EntityId from the mapped command identifies the company whose access is checked.
            EntiteAutorisation.VerifierAccesIPAEntreprise(_currentInformationService.GetPolicyId().Value, updateEntrepriseCommand.EntityId);

            var updateEntrepriseCmdResponse = await _mediator.RequestThrowAsync<UpdateIPAEntrepriseCommandResponse>(updateEntrepriseCommand);

			bool estSucces = !updateEntrepriseCmdResponse.HasException();
			var json = new { success = estSucces, notifications = Notifications.Obtenir() };

			return Json(json, JsonRequestBehavior.AllowGet);
        }

        [HttpGet, Route("SupprimerEntreprise")]
        public async Task<ActionResult> SupprimerEntreprise(int entrepriseId, string connectionId)
        {
		    // Access is checked before the delete command is sent.
		    EntiteAutorisation.VerifierAccesIPAEntreprise(_currentInformationService.GetPolicyId().Value, entrepriseId);
            var messages = await _mediator.RequestThrowAsync<CommandResponse>(new DeleteIPAEntrepriseCommand() {IPAEntrepriseId = entrepriseId, ConnectionId = connectionId,PolicyId = _currentInformationService.GetPolicyId().Value});
            // Success is reported as true without reading the CommandResponse returned by the
            // delete command.
            var json = new { success = true, notifications = Notifications.Obtenir() };
            return Json(json, JsonRequestBehavior.AllowGet);
        }
    }
}
