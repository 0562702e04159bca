/*
 * Reacts to an insured client or company being added to or removed from a policy by updating the
 * caller's page over SignalR. It refreshes the policyholder section, queries the policy's plan
 * limits through the mediator and enables or disables the add-client and add-company buttons
 * accordingly. For anything other than an addition it clears every summary message belonging to
 * the affected entity. It then forces validation and runs the optional post-notification
 * operations on the message zone only.
 */
using System;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Workflows.Validation.Queries;
using Microsoft.AspNet.SignalR.Hubs;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Entities.HubNotifications
{
    public class InsuredEntityAddedOrRemovedNotificationHandler : IHubNotification<object>
    {
        private readonly IPostNotificationOperations postNotificationOperationsHandler;
        private readonly IMediator _mediator;

        public InsuredEntityAddedOrRemovedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler, IMediator mediator)
        {
            this.postNotificationOperationsHandler = postNotificationOperationsHandler;
            _mediator = mediator;
        }

        public async System.Threading.Tasks.Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            hub.Clients.Client(notification.ConnectionId).RafraichirSectionPreneur();

            var planLimitsInformation = await _mediator.RequestThrowAsync(new IPAPolicyLimitQuery
            {
                PolicyId = notification.PolicyId
            });

            // The combined client-plus-company limit disables both add buttons, while each
            // separate limit disables only its own button.
            if (planLimitsInformation.Data.InsuredMaxReached || planLimitsInformation.Data.SumClientEntrepriseMaxReached)
            {
                hub.Clients.Client(notification.ConnectionId).DisableAddClientButton();
            }
            else
            {
                hub.Clients.Client(notification.ConnectionId).EnableAddClientButton();
            }
            if (planLimitsInformation.Data.EntrepriseMaxReached || planLimitsInformation.Data.SumClientEntrepriseMaxReached)
            {
                hub.Clients.Client(notification.ConnectionId).DisableAddEntrepriseButton();
            }
            else
            {
                hub.Clients.Client(notification.ConnectionId).EnableAddEntrepriseButton();
            }

            // Summary messages for an entity are keyed by entity type and id followed by an
            // underscore, so a removed entity can clear all of its messages with one prefix.
            if (notification.EntityAddRemoveType != FendeVan.Core.Infrastructure.Types.Enums.EntityAddRemoveType.Added)
            {
                // The core entity type is mapped to IPAEntityType so the prefix uses the same type
                // names as the summary message keys.
                var typeEntite = AutoMapper.Mapper.Map<FendeVan.Core.Infrastructure.Types.Enums.EntityType, IPAEntityType>(notification.EntityType);

                // The trailing underscore keeps entity 7's prefix "<type>_7_" from also matching
                // messages of entity 70.
                var idMessage = $"{typeEntite}_{notification.EntityId}_";

                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(idMessage);
            }

            if (postNotificationOperationsHandler != null)
            {
                // This sets ForceValidation on the shared notification object itself before it is
                // passed on, so later users of the same object see it set.
                notification.ForceValidation = true;
                await postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, UIEnums.CaseSummarySection.ZoneMessages);
            }
        }
    }
}
