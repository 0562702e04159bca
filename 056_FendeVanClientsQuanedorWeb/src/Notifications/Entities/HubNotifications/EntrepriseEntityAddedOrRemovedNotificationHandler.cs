/*
 * Reacts to an entity add or remove notification by refreshing the UI of the single connection
 * named in it through SignalR hub calls. It redraws the policyholder section, then enables or
 * disables the add-client and add-enterprise buttons from a plan limit query on the policy, and on
 * removal drops summary messages tied to the removed entity. When the post-notification operations
 * dependency is present, it also clears one fixed summary message and marks the notification for
 * validation, and for recalculation on removal. It then hands the notification on to that
 * dependency.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using PlanDesignEntity = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums.PlanDesignEntity;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Entities.HubNotifications
{
    public class EntrepriseEntityAddedOrRemovedNotificationHandler : IHubNotification<object>
    {
        private readonly IPostNotificationOperations postNotificationOperationsHandler;
        private readonly IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper;
        private readonly IMediator _mediator;

        public EntrepriseEntityAddedOrRemovedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler, IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper, IMediator mediator)
        {
            this.postNotificationOperationsHandler = postNotificationOperationsHandler;
            this.refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            _mediator = mediator;
        }

        /// <summary>
        /// Mutates the passed notification's ForceValidation and ForceRecalc flags, so the caller
        /// sees those changes afterwards.
        /// </summary>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // Mettre à jour la section preneur
            hub.Clients.Client(notification.ConnectionId).RafraichirSectionPreneur();

            // Activer ou désactiver le bouton d'ajout de client
            var planLimitsInformation = await _mediator.RequestThrowAsync(new IPAPolicyLimitQuery() { PolicyId = notification.PolicyId });

            // The combined client-and-enterprise limit disables both add buttons, so either button
            // stays enabled only when neither its own limit nor the combined one is reached.
            if (planLimitsInformation.Data.InsuredMaxReached || planLimitsInformation.Data.SumClientEntrepriseMaxReached)
                hub.Clients.Client(notification.ConnectionId).DisableAddClientButton();
            else
                hub.Clients.Client(notification.ConnectionId).EnableAddClientButton();

            //Le bouton d'ajout est désactivé s'il a atteint la limite d'ajout d'entreprise OU limite d'ajout de client et d'entreprise
            if (planLimitsInformation.Data.EntrepriseMaxReached || planLimitsInformation.Data.SumClientEntrepriseMaxReached)
                hub.Clients.Client(notification.ConnectionId).DisableAddEntrepriseButton();
            else
                hub.Clients.Client(notification.ConnectionId).EnableAddEntrepriseButton();


            if (notification.EntityAddRemoveType == EntityAddRemoveType.Removed)
            {
                // The entity type is mapped to the enum used in summary message ids, so the prefix
                // matches how those messages are named.
                var typeEntite = Mapper.Map<EntityType, PlanDesignEntity>(notification.EntityType);
                // The trailing underscore keeps the prefix exact: for entity 1, "X_1_" removes
                // "X_1_..." but not "X_12_...".
                var idMessage = $"{typeEntite}_{notification.EntityId}_";

                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(idMessage);
            }

            // Mettre à jour le sommaire de la proposition
            if (postNotificationOperationsHandler != null)
            {
                // Enlever le message d'erreur qu'il n'y a qu'un seul mandataire
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar($"{IPAEntityType.Entreprise.ToString()}_{notification.PolicyId}_{"PolicyHasM"}");

                // These flags are set before the hand-off so the downstream operations revalidate,
                // and recalculate only when an entity was removed.
                notification.ForceValidation = true;
                if (notification.EntityAddRemoveType == EntityAddRemoveType.Removed)
                    notification.ForceRecalc = true;
                await postNotificationOperationsHandler.ExecuteNotification(hub, notification, afficherModale: false);
            }
        }
    }
}
