/*
 * Pairs a guest agent id with the claims returned for that agent.
 */
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Desktop.Notifications
{
    public class ClaimsReturnedNotification
    {
        public int GuestAgentId { get; set; }
        public IPAAgentClaims AgentClaims { get; set; }
    }
}
