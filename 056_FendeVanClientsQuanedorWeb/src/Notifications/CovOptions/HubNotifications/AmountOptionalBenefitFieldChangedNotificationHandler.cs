/*
 * Pushes an optional benefit's new amount to one client's page over SignalR and can then run
 * shared follow-up work. The mapped notification carries the Coverage entity, its entity id and
 * the caller's connection id. The steps run in a set order: summary messages tied to the benefit
 * are cleared, the Amount field is set, and then validation is forced and every case summary
 * section is refreshed.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Notifications.CovOptions.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using Microsoft.AspNet.SignalR.Hubs;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.CovOptions.HubNotifications
{
    public class AmountOptionalBenefitFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;


        public AmountOptionalBenefitFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            var optionalBenefitEntity = (Coverage)notification.NotificationObject;
            // Interpolating the enum gives its name, so entity id 42 yields the prefix
            // OptionalBenefit2_42, and every summary message starting with it is removed.
            var msgId = $"{IPAEntityType.OptionalBenefit2}_{notification.EntityId}";

            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(msgId);
            // Only the first insured coverage and the first case transaction are read, and First()
            // throws if either collection is empty.
            hub.Clients.Client(notification.ConnectionId).SetFieldValueForOptionalBenefit(((int)optionalBenefitEntity.ProductCode).ToString(), optionalBenefitEntity.InsuredCoverages.First().InsuredId, "Amount", optionalBenefitEntity.CaseTransactions.First().Amount, true);

            // When no post-operations service is injected, the client receives only the field
            // update and no validation or summary refresh runs.
            if (_postNotificationOperationsHandler != null)
            {
                notification.ForceValidation = true;
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, afficherModale: false, caseSummaryRefreshLevel: CaseSummarySection.All);
            }
        }
    }
}
