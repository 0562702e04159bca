/*
 * Renders the policy summary panel, in a normal form and a comparison form, after refreshing its
 * premiums. AfficherSommaire takes the policy from the current information service and refreshes
 * through the base ActualiserSommaire. The two comparison actions take the policy id as an action
 * parameter and render _SommairePartialComparer with the return code and the comparison flag set.
 * ActualiserPrimes and ActualiserPrimesComparaison instead send IPAActualiserPrimesCommand through
 * the mediator with ForceRecalc on. Each action builds its model with ObtenirSommaire from the
 * refresh's validation messages and stores the policy id in ViewBag for the view.
 */
using ShortBus;

using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.SessionState;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using MessageType = FendeVan.Clients.Quanedor.Web.Types.UIEnums.MessageType;
using MessageSeverity = FendeVan.Clients.Quanedor.Web.Types.UIEnums.MessageSeverity;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    /// <summary>
    /// Contrôleur de Sommaire
    /// </summary>
    [RoutePrefix("{lang}/Sommaire/{policyId}")]
    [SessionState(SessionStateBehavior.Disabled)]
    public class SommaireController : BaseController
    {
        /// <summary>
        /// Holds no state of its own; everything is passed to BaseController, and the actions use
        /// only the base's services and helpers.
        /// </summary>
        public SommaireController(IMediator mediator,
                                  ICurrentInformationService currentInformationService,
                                  IProtection serviceProtection,
                                  ICotationSpecialePolice serviceCotationSpecialePolice,
                                  IAssembleurRequete assembleurRequete,
                                  IProduitPolice serviceProduitPolice,
                                  IProduitProtection serviceProduitProtection,
                                    IConfigurationProduit serviceConfigurationProduit,
                                  ISommaireHelper sommaireHelper)
            : base(mediator, currentInformationService, serviceProtection, serviceCotationSpecialePolice, assembleurRequete,
                  serviceProduitPolice: serviceProduitPolice, serviceProduitProtection: serviceProduitProtection,
                    serviceConfigurationProduit: serviceConfigurationProduit, sommaireHelper: sommaireHelper)
        {
        }

        #region Methodes du controleur

        /// <summary>
        ///     Affichage du sommaire.
        /// </summary>
        [HttpGet]
        [Route]
        public async Task<ActionResult> AfficherSommaire()
        {
            int policyId = _currentInformationService.GetPolicyId().Value;
            // NonDefini is passed as the tab, as in every action here, and in this action the
            // context is set before the refresh.
            await InitialiserContexte(policyId, OngletNavigation.NonDefini);
            ViewBag.PolicyId = policyId;
            // Goes through the base refresh, unlike the ActualiserPrimes actions, which send the
            // forced-recalculation command themselves.
            Response<IPAActualiserPrimesCommandResponse> reponseActualiserPrime =
                await ActualiserSommaire(policyId);

            // Obtention du view model du sommaire.
            var sommaireViewModel = await ObtenirSommaire(policyId, reponseActualiserPrime.Data.ValidationMessages);
            return View("_SommairePartial", sommaireViewModel);
        }

        [HttpGet]
        public async Task<ActionResult> AfficherSommaireComparaison(int? policyId)
        {
            // policyId is nullable, so a request without it throws InvalidOperationException here,
            // before any context or refresh work is done.
            var policeId = policyId.Value;
            await InitialiserContexte(policyId, OngletNavigation.NonDefini);
            // Sauvegarde du police id courant dans la vue.
            ViewBag.PolicyId = policyId;

            Response<IPAActualiserPrimesCommandResponse> reponseActualiserPrime = await ActualiserSommaire(policeId);

            var sommaireViewModel = await ObtenirSommaire(policeId, reponseActualiserPrime.Data.ValidationMessages);
            // The refresh's return code and the comparison flag are copied onto the model for the
            // comparison partial.
            sommaireViewModel.CodeRetour = reponseActualiserPrime.Data.CodeRetour;
            sommaireViewModel.EstComparaison = true;
            
            return PartialView("_SommairePartialComparer", sommaireViewModel);
        }

        [HttpGet]
        public async Task<ActionResult> ActualiserPrimesComparaison(int? policyId)
        {
            var policeId = policyId.Value;
            
            // ForceRecalc is true and ConnectionId is empty; ActualiserPrimes sends the same
            // command.
            Response<IPAActualiserPrimesCommandResponse> reponseActualiserPrime = await _mediator.RequestThrowAsync(new IPAActualiserPrimesCommand
            {
                PolicyId = policeId,
                ConnectionId = "",
                ForceRecalc = true
            });

            var sommaireViewModel = await ObtenirSommaire(policeId, reponseActualiserPrime.Data.ValidationMessages);
            sommaireViewModel.CodeRetour = reponseActualiserPrime.Data.CodeRetour;
            sommaireViewModel.EstComparaison = true;
            // Any non-zero return code replaces all validation messages with a single general
            // error. For example, a code of 3 with two warnings leaves one message,
            // Labels.message_IPA0107, with an empty Limits list.
            if (sommaireViewModel.CodeRetour != 0)
            {
                sommaireViewModel.ValidationMessages.Clear();

                sommaireViewModel.ValidationMessages.Add(
                new CaseSummaryMessageViewModel
                {
                    Entity = IPAEntityType.GENERAL,
                    Type = MessageType.ValidationError,
                    Severity = MessageSeverity.Error,
                    Message = Labels.message_IPA0107,
                    Limits = new List<string>()
                });
            }
            // Sauvegarde du police id courant dans la vue.
            ViewBag.PolicyId = policyId;
            // Here the context is set after the model is built, the reverse of the order in
            // AfficherSommaire.
            await InitialiserContexte(policyId, OngletNavigation.NonDefini);

            return PartialView("_SommairePartialComparer", sommaireViewModel);
        }

        /// <summary>
        ///     Actualiser en ajax
        /// </summary>
        [HttpGet]
        [Route("ActualiserPrimes")]
        public async Task<ActionResult> ActualiserPrimes()
        {
            // Runs the same forced refresh as the comparison action, but for the current policy
            // and without the return-code check.
            int policyId = _currentInformationService.GetPolicyId().Value;

            // Récalcul de la police courante.
            Response<IPAActualiserPrimesCommandResponse> reponseActualiserPrime = await _mediator.RequestThrowAsync(new IPAActualiserPrimesCommand
            {
                PolicyId = policyId,
                ConnectionId = "",
                ForceRecalc = true
            });

            // The model is built from the refreshed validation messages only; CodeRetour is not
            // copied here.
            var sommaireViewModel = await ObtenirSommaire(policyId, reponseActualiserPrime.Data.ValidationMessages);

            // Sauvegarde du police id courant dans la vue.
            ViewBag.PolicyId = policyId;
            // The context is again set after the model, as in ActualiserPrimesComparaison, and the
            // result goes to _SommairePartial.
            await InitialiserContexte(policyId, OngletNavigation.NonDefini);
            return PartialView("_SommairePartial", sommaireViewModel);
        }

        #endregion

    }
}
