/*
 * Pushes refreshed data to a SignalR client after an insured or a policy changes.
 * RefreshInsuredInformation maps the insured to a client view model and calls the client-side
 * refresh methods that match the changed information. RefreshApplicableCovOptions uses the
 * policy's product code to choose riders or guarantees, gets the admissible items from a service,
 * renders the matching partial view to HTML and sends it to the caller so the section is replaced.
 * When no policy object is passed, the policy is loaded by id from the illustration service.
 */
using AutoMapper;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Extensions;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Validation.Queries;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using StatutFumeurAbrg = FendeVan.Clients.Quanedor.Core.Types.Enums.StatutFumeurAbrg;
using ClientViewModel = FendeVan.Clients.Quanedor.Web.Models.ClientViewModel;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers
{
    /// <summary>
    /// The services are injected once and kept in readonly fields, and no state is stored between
    /// calls.
    /// </summary>
    public class RefreshInsuredNotificationHandlerHelper : IRefreshInsuredNotificationHandlerHelper
    {
        private readonly IProtectionViewModel _assembleurProtection;
        private readonly IGarantie _serviceGarantie;
        private readonly IMediator _mediator;
        private readonly IAvenant _serviceAvenant;
        private readonly IIllustration _serviceIllustration;

        public RefreshInsuredNotificationHandlerHelper(IProtectionViewModel assembleurProtection, IGarantie serviceGarantie, IMediator mediator, IAvenant serviceAvenant, IIllustration serviceIllustration)
        {
            _assembleurProtection = assembleurProtection;
            _serviceGarantie = serviceGarantie;
            _mediator = mediator;
            _serviceAvenant = serviceAvenant;
            _serviceIllustration = serviceIllustration;
        }

        /// <summary>
        /// Sends to the connectionId argument, while the section-replacement methods below send to
        /// the hub's current context connection.
        /// </summary>
        public async Task RefreshInsuredInformation(Insured insured, ClientInformation clientInfo, string connectionId, IHub hub)
        {
            ClientViewModel client = Mapper.Map<Insured, ClientViewModel>(insured);

            switch (clientInfo)
            {
                case ClientInformation.Age:
                    hub.Clients.Client(connectionId).RefreshClientAge(client.ClientId, client.Age);
                    break;

                // A name change refreshes both the client entry and the participant entry.
                case ClientInformation.NomComplet:
                    hub.Clients.Client(connectionId).RefreshClientNomComplet(client.ClientId, client.NomComplet);
                    hub.Clients.Client(connectionId).RefreshParticipantNomComplet(client.ClientId, client.NomComplet);
                    break;

                case ClientInformation.Sexe:
                    // The client receives the sex enum's name in upper case.
                    hub.Clients.Client(connectionId).RefreshClientSexe(client.ClientId, client.Sexe.ToString().ToUpper());
                    break;

                case ClientInformation.Statut:
                    // The status is cast to StatutFumeurAbrg, so the text sent is that enum's
                    // member name in upper case.
                    hub.Clients.Client(connectionId).RefreshClientStatut(client.ClientId, ((StatutFumeurAbrg)client.Statut).ToString().ToUpper());
                    break;

                // Complet, and any value not listed, sends nothing.
                case ClientInformation.Complet:
                    break;
            }
            
        }

        public async Task RefreshApplicableCovOptions(Policy policy, IHub hub, int policyId)
        {
            // A supplied policy is used directly; without one, the policy is fetched by policyId.
            if (policy != null)
            {
                // These two product codes take the rider path, and every other code takes the
                // guarantee path.
                if (policy.PolicyProductCode == "1037400004" ||
                    policy.PolicyProductCode == "1037400005")
                {
                    // The rider lookup is scoped to the first coverage's id.
                    await ReinitialiserAvenants(hub, policy.PolicyId, policy.PolicyProductCode, policy.Coverages.FirstOrDefault().CoverageId);
                }
                else
                {
                    // The request carries both the id and the policy cast to IPAPolicyEx, and the
                    // cast throws if the policy is of another type.
                    var garantiesAdmissibles = await _serviceGarantie.ObtenirGaranties(new ObtenirGarantiesRequete
                    {
                        PoliceId = policyId,
                        Police = (IPAPolicyEx)policy
                    });

                    await ReinitialiserGaranties(hub, policyId, garantiesAdmissibles);
                }
            }
            else
            {
                // The returned Donnees supplies the product values tested below.
                var illustration = _serviceIllustration.ObtenirPolice(policyId);

                if (illustration.Donnees.Plateforme == "1037400004" ||
                    illustration.Donnees.PolicyProductCode == "1037400005")
                {
                    // No coverage id is known on this path, so the rider lookup gets null.
                    await ReinitialiserAvenants(hub, policyId, illustration.Donnees.PolicyProductCode, null);
                }
                else
                {
                    // Only the id is sent here, unlike the branch that has a policy object.
                    var garantiesAdmissibles = await _serviceGarantie.ObtenirGaranties(new ObtenirGarantiesRequete
                    {
                        PoliceId = policyId
                    });

                    await ReinitialiserGaranties(hub, policyId, garantiesAdmissibles);
                }
            }
        }

        /// <summary>
        /// Turns the admissible guarantees into view models, asks the mediator for the policy's
        /// plan limits, then renders _OptionalBenefits with both in hand.
        /// </summary>
        private async Task ReinitialiserGaranties(IHub hub, int policyId,
            Core.Types.Services.ReponseService<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse.IObtenirGarantiesReponse> garantiesAdmissibles)
        {
            var vmGarantie = _assembleurProtection.AssemblerGaranties(garantiesAdmissibles.Donnees);

            var planLimitsInformation = await _mediator.RequestThrowAsync(new IPAPolicyLimitQuery
            {
                PolicyId = policyId
            });

            // Either limit flags the view; for example, InsuredMaxReached false and
            // SumClientEntrepriseMaxReached true give true.
            var nbMaxAssureAtteint = planLimitsInformation.Data.InsuredMaxReached ||
                                     planLimitsInformation.Data.SumClientEntrepriseMaxReached;
            // The policy id is passed to the partial as the selected illustration through
            // ContexteVue.
            var html = ViewHelper.RenderPartialView("PartialView", "~/Views/OptionalBenefit/_OptionalBenefits.cshtml", vmGarantie, new ViewDataDictionary
            {
                {
                    "NbMaxAssureAtteint",
                    nbMaxAssureAtteint
                },
                {
                    "ContexteVue", new ContexteViewModel { IllustrationSelectionnee = policyId }
                }
                });
            // The HTML goes to the hub's current connection and replaces the guarantee section.
            hub.Clients.Client(hub.Context.ConnectionId).RemplacerSectionGarantie(html);
        }

        /// <summary>
        /// Follows the same render-and-push steps as ReinitialiserGaranties, but for riders and
        /// with no plan-limit query.
        /// </summary>
        private async Task ReinitialiserAvenants(IHub hub, int policyId, string policyProductCode, int? coverageId)
        {
            var avenantAdmissibles = await _serviceAvenant.ObtenirAvenants(new ObtenirAvenantsRequete
            {
                PoliceId = policyId,
                CoverageId = coverageId
            });

            // The product code goes to the assembler together with the service data.
            List<AvenantViewModel> vmAvenant = _assembleurProtection.AssemblerAvenants(avenantAdmissibles.Donnees, policyProductCode);

            
            var html = ViewHelper.RenderPartialView("PartialView", "~/Views/Produit/Avenant/_Avenants.cshtml", vmAvenant, new ViewDataDictionary
            {
                {
                    "ContexteVue",
                    new ContexteViewModel
                    {
                        IllustrationSelectionnee = policyId
                    }
                }
            });
            // The rendered HTML replaces the rider section on the calling connection.
            hub.Clients.Client(hub.Context.ConnectionId).RemplacerSectionAvenant(html);
        }
    }
}
