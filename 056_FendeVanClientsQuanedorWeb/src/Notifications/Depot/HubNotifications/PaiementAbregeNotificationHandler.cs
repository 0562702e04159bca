/*
 * Refreshes the abbreviated-payment panel on the single client connection that raised the
 * notification. The specified-duration panel is made visible only when the payment code is the
 * personalised value, while the duration type and duration are sent in every case. Summary
 * messages starting with the participation entity name, and those containing any of three message
 * codes, are then removed before the optional post-notification operations run over all summary
 * sections.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Core.Engines.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Depot.HubNotifications
{
    public class PaiementAbregeNotificationHandler : IHubNotification<IPAParticipation>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;

        public PaiementAbregeNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            var participation = (IPAParticipation)notification.NotificationObject;

            // True only for the personalised code; any other code hides the panel.
            var panelSpecifieVisible = participation.CodePaiementAbrege == CodePaiementAbrege.PersonnaliseeOSI;
            hub.Clients.Client(notification.ConnectionId).MettreAJourPanelPaiementAbregeSpecifie(panelSpecifieVisible, participation.TypeDureePaiementAbrege, participation.DureePaiementAbrege);

            // Removes by prefix, while the next three calls remove any message whose text contains
            // the given code.
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(nameof(IPAEntityType.Participation));
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireContenant("IPA0172");
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireContenant("IPA0173");
            hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireContenant("IPA0174");

            // Without an injected handler the post-notification step is skipped.
            if (_postNotificationOperationsHandler != null)
            {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
            }
        }
    }
}
