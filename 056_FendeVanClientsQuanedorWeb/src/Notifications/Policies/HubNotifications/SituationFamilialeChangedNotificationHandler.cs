/*
 * On a family situation change for a policy, removes the health-care eligibility summary messages
 * tied to that policy from the calling client. It then runs the shared post-notification
 * operations. Every removal key is the policy entity type and PolicyId followed by one identifier
 * from the list, so only messages of the notified policy are targeted.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Engines.Notifications;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Policies.HubNotifications
{
    public class SituationFamilialeChangedNotificationHandler : IHubNotification<Policy>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;

        /// <summary>
        /// Identifiers appended to the policy prefix, one removal key each. The list holds the same
        /// three entries as in RemplacerAssureNotificationHandler.
        /// </summary>
        private readonly string[] _idMessagesAdmissibiliteSoinsSante = new[]
            {
                "SoinsSanteRegimeEtenduAvenantMedicament",
                "AdmissibiliteAssurePrincipalSoinsSante",
                "AdmissibiliteAssureConjointSoinsSante"
            };

        public SituationFamilialeChangedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            //3455 : Retrait des messages de validation de l'admissibilité en SoinsSanté
            string prefixePolice = string.Format("{0}_{1}", IPAEntityType.Policy, notification.PolicyId);
            // With PolicyId 12, the keys sent are "Policy_12_" followed by each of the three
            // identifiers in turn.
            foreach (string idMessageValidation in _idMessagesAdmissibiliteSoinsSante)
            {
                // Only the connection named by ConnectionId receives these removals; other clients
                // viewing the same policy keep their messages.
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(string.Format("{0}_{1}", prefixePolice, idMessageValidation));
            }

            // A null dependency leaves the removals above as the only effect of this notification.
            if (_postNotificationOperationsHandler != null)
            {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All, null);
            }
        }
    }
}
