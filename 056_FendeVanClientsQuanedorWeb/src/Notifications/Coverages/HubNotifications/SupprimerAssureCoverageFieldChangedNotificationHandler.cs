/*
 * Handles removal of an insured from a coverage, where notification.EntityId holds the coverage
 * id. It reloads the coverage through the mediator. Then, on the originating connection only, it
 * clears that coverage's summary messages, tells the client to delete the insured and updates the
 * add and remove insured buttons. Finally it runs the shared post-notification operations on all
 * summary sections and refreshes applicable options for the policy.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    public class SupprimerAssureCoverageFieldChangedNotificationHandler : IHubNotification<Coverage>
    {

        private readonly IPostNotificationOperations postNotificationOperationsHandler;
        private readonly IMediator _mediator;
        private readonly IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper;

        public SupprimerAssureCoverageFieldChangedNotificationHandler(
            IMediator mediator,
            IPostNotificationOperations postNotificationOperationsHandler, 
            IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper)
        {
            this.postNotificationOperationsHandler = postNotificationOperationsHandler;
            _mediator = mediator;
            this.refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // EntityId is used as the coverage id. The query runs before any client call, so the
            // button flags below come from the reloaded coverage.
            var coverage = (await _mediator.RequestThrowAsync(new CoverageQuery { CoverageId = notification.EntityId })).Data.Coverage;
            
            var msgId = string.Format("{0}_{1}", IPAEntityType.Coverage, coverage.CoverageId);
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(msgId);

            // EntityId and FieldValue are passed straight through; FieldValue is not parsed here.
            hub.Clients.Client(notification.ConnectionId).DeleteInsured(notification.EntityId, notification.FieldValue);
            
            // The last argument is fixed to false here, whereas the lives-type handler passes true
            // for Single coverages.
            hub.Clients.Client(notification.ConnectionId).HandleAddInsuredButton(coverage.CoverageId, coverage.PeutAjouterAssure, coverage.PeutRetirerAssure, false);
            // This call has no null check, so the handler needs a non-null post-operations
            // instance. The options refresh runs after it and uses notification.PolicyId, not a
            // value from the reloaded coverage.
            await postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
            await refreshInsuredNotificationHandlerHelper.RefreshApplicableCovOptions(null, hub, notification.PolicyId);
        }
    }
}
