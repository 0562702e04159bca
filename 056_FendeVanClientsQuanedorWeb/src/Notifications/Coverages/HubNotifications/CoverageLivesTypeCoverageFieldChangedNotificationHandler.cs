/*
 * Handles a change to a coverage's lives type by pushing SignalR calls only to the connection that
 * raised the notification. It clears that coverage's summary messages. On a delete of a
 * Single-lives coverage it tells the client to set the type to single. It then refreshes
 * applicable options for the policy and reloads the coverage through the mediator to set the add
 * and remove insured buttons. It refreshes option visibility last, before the shared
 * post-notification operations run with validation forced.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    public class CoverageLivesTypeCoverageFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        private readonly IPostNotificationOperations postNotificationOperationsHandler;
        private readonly IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper;
        private readonly IMediator mediator;
        private readonly IOptionsHelper _optionsHelper;

        public CoverageLivesTypeCoverageFieldChangedNotificationHandler(IMediator mediator,
            IPostNotificationOperations postNotificationOperationsHandler, IRefreshInsuredNotificationHandlerHelper refreshInsuredNotificationHandlerHelper,
            IOptionsHelper optionsHelper)
        {
            this.postNotificationOperationsHandler = postNotificationOperationsHandler;
            this.refreshInsuredNotificationHandlerHelper = refreshInsuredNotificationHandlerHelper;
            this.mediator = mediator;
            _optionsHelper = optionsHelper;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            var coverageEntity = (Coverage)notification.NotificationObject;
            // The id is the entity-type value, an underscore and the coverage id, so coverage 42
            // ends in _42. The other coverage handlers build it the same way.
            var msgId = string.Format("{0}_{1}", IPAEntityType.Coverage, coverageEntity.CoverageId);
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(msgId);

            if (notification.ActionType == FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Delete)
            {
                if (coverageEntity.CoverageLivesType == CoverageLivesType.Single)
                {
                    // Sends the first insured's id when the coverage has any insured coverages,
                    // otherwise 0, so the client always gets an insuredId field. With insureds 7
                    // then 9 it sends 7.
                    var data = new { coverageId = coverageEntity.CoverageId, insuredId = coverageEntity.InsuredCoverages.Any() ? coverageEntity.InsuredCoverages.First().InsuredId : 0 };
                    hub.Clients.Client(notification.ConnectionId).SetCoverageTypeToSingle(data);
                }
            }

            // The first argument is passed as null, and the policy comes from the notification's
            // coverage object.
            await refreshInsuredNotificationHandlerHelper.RefreshApplicableCovOptions(null, hub, coverageEntity.PolicyId);

            // The coverage is queried again by id rather than read from the notification object,
            // so PeutAjouterAssure and PeutRetirerAssure come from this query result.
            var coverage = (await mediator.RequestThrowAsync(new CoverageQuery { CoverageId = coverageEntity.CoverageId })).Data.Coverage;
            // The last argument is true only when the lives type is Single.
            hub.Clients.Client(notification.ConnectionId).HandleAddInsuredButton(coverage.CoverageId, coverage.PeutAjouterAssure, coverage.PeutRetirerAssure, coverageEntity.CoverageLivesType == CoverageLivesType.Single);

            await _optionsHelper.RafraichirVisibiliteOptions(hub, coverageEntity);

            if (postNotificationOperationsHandler != null)
            {
                // ForceValidation is set on the notification object before it is handed on, so the
                // post operations see it. The caller's instance is changed as well.
                notification.ForceValidation = true;
                await postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
            }
        }
    }
}
