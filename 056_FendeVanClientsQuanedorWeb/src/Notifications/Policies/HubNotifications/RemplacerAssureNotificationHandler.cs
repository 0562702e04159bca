/*
 * Clears health-care eligibility summary messages for one policy on the calling client, then runs
 * the shared post-notification operations. One removal is sent to the connection named by
 * ConnectionId for each identifier in the list. Each removal key starts with the policy entity
 * type and PolicyId, so messages of other policies are not targeted.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Engines.Notifications;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Policies.HubNotifications
{
    public class RemplacerAssureNotificationHandler : IHubNotification<Policy>
    {
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;

        /// <summary>
        /// Each identifier is appended to the policy prefix to form one removal key. Adding an
        /// entry here sends one more removal per notification.
        /// </summary>
        private readonly string[] _idMessagesAdmissibiliteSoinsSante = new[]
            {
                "SoinsSanteRegimeEtenduAvenantMedicament",
                "AdmissibiliteAssurePrincipalSoinsSante",
                "AdmissibiliteAssureConjointSoinsSante"
            };

        public RemplacerAssureNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            //3455 : Retrait des messages de validation de l'admissibilité en SoinsSanté
            string prefixePolice = string.Format("{0}_{1}", IPAEntityType.Policy, notification.PolicyId);
            // For PolicyId 7, the first key sent is
            // "Policy_7_SoinsSanteRegimeEtenduAvenantMedicament".
            foreach (string idMessageValidation in _idMessagesAdmissibiliteSoinsSante)
            {
                // There is one hub call per identifier, so three removals reach the same
                // connection in list order.
                hub.Clients.Client(notification.ConnectionId).RetirerMessageSommaireDebutePar(string.Format("{0}_{1}", prefixePolice, idMessageValidation));
            }

            // When the dependency is null, only the removals above are sent.
            if (_postNotificationOperationsHandler != null)
            {
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All, null);
            }
        }
    }
}
