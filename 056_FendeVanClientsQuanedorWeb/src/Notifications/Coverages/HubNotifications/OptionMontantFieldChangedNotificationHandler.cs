/*
 * After an option amount change, clears the coverage's
 * CoverageOptionSanteMontantParProtectionMinMax summary message when the notification carries no
 * adjustment messages. It then runs the post-notification operations with the DetailPrime section.
 * The entity type prefix is mapped from the notification's EntityType rather than fixed to
 * Protection.
 */
using Microsoft.AspNet.SignalR.Hubs;
using System.Linq;
using System.Threading.Tasks;

using AutoMapper;

using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

using FendeVan.Clients.Quanedor.Web.Notifications.Common;

using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;

using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using CaseSummarySection = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums.CaseSummarySection;


namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    /// <summary>
    /// Replacement du __OptionMontant Field Changed__ (CM_30)
    /// </summary>
    public class OptionMontantFieldChangedNotificationHandler : IHubNotification<Coverage>
    {
        private readonly IPostNotificationOperations postNotificationOperationsHandler;

        public OptionMontantFieldChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            this.postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // Message de validation generee?
            if (!notification.AdjustmentMessages.Any())
            {
                // This uses AutoMapper's static Mapper, so a map from EntityType to IPAEntityType
                // must be configured before any notification arrives. The mapped enum then formats
                // by name in msgId.
                var typeEntite = Mapper.Map<EntityType, IPAEntityType>(notification.EntityType);
                var coverageEntity = (IPACoverageEx)notification.NotificationObject;
                // The id has the form <mapped
                // type>_<CoverageId>_CoverageOptionSanteMontantParProtectionMinMax.
                var msgId = string.Format("{0}_{1}_{2}", typeEntite, coverageEntity.CoverageId, "CoverageOptionSanteMontantParProtectionMinMax");

                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(msgId);
            }

            if (postNotificationOperationsHandler != null)
            {
                // This runs after every change, whether or not messages exist, passing false and
                // the DetailPrime section.
                await postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.DetailPrime).ConfigureAwait(false);
            }
        }
    }
}
