/*
 * Handles a surcharge change on a policy. It clears the client's summary messages that start with
 * the Bloc and Couverture entity-type names, writes the new value into the head-block field
 * SurprimePermanante, and recomputes the surcharge warning flag from the policy's insured
 * coverages. Then it runs the shared post-notification pipeline over all summary sections. The
 * constructor ignores its mediator and refresh-helper parameters, keeping only the pipeline
 * handler and the illustration service.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Repositories.Services;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Policies.HubNotifications
{
    public class SurprimePolicyFieldChangedNotificationHandler : IHubNotification<Policy>
    {
        private readonly IPostNotificationOperations postNotificationOperationsHandler;
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration serviceIllustration;

        public SurprimePolicyFieldChangedNotificationHandler(IMediator mediator,
                                                         IPostNotificationOperations postNotificationOperationsHandler,
                                                         IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper,
                                                         VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration serviceIllustration)
        {
            this.postNotificationOperationsHandler = postNotificationOperationsHandler;
            this.serviceIllustration = serviceIllustration;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(IPAEntityType.Bloc.ToString());
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(IPAEntityType.Couverture.ToString());

            // The raw FieldValue is sent whatever ModelFieldName is, so both branches below
            // display the same value in the head block.
            hub.Clients.Client(notification.ConnectionId).AffecterValeurBlocTete("SurprimePermanante", notification.FieldValue);
            // For SurprimeSoloEssentiel the flag is true if any insured coverage of any coverage
            // has IPA_InsuredHasRating; otherwise only the first insured coverage of the first
            // coverage counts. Example: two coverages where only the second has a rated insured
            // gives true here, but false on the other path.
            if (notification.ModelFieldName == "SurprimeSoloEssentiel")
            {
                // Vérifie s'il est encore nécessaire d'afficher l'avertissement Prime Principale
                hub.Clients.Client(notification.ConnectionId).ActualiserIndicateurSurprime(((IPAPolicyEx)notification.NotificationObject).Coverages.Any(coverage => coverage.InsuredCoverages.Any(insuredCoverage => ((IPAInsuredCoverageEx)insuredCoverage).IPA_InsuredHasRating)));
            }
            else
            {
                // Vérifie s'il est encore nécessaire d'afficher l'avertissement Prime Principale
                hub.Clients.Client(notification.ConnectionId).ActualiserIndicateurSurprime(((IPAInsuredCoverageEx)((IPAPolicyEx)notification.NotificationObject).Coverages.First().InsuredCoverages.First()).IPA_InsuredHasRating);
            }

            // Unlike the other handlers, the pipeline handler is called without a null check, so a
            // missing dependency throws after the client updates above were already sent.
            await postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
        }
    }
}
