/*
 * Contract for coverage-related SignalR refreshes. Each method takes the IHub to push through,
 * plus either a NotificationParam or a connectionId.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;
using FendeVan.Core.Models;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers
{
    public interface IRefreshCoverageNotificationHandlerHelper
    {
        /// <summary>
        /// The optional insuredIdToSkip defaults to null when omitted.
        /// </summary>
        Task RefreshInsuredsForCoverage(IPACoverageEx couverture, NotificationParam notification, IHub hub, int? insuredIdToSkip = null);
        Task RefreshTypeProtectionDropdowns(IPACoverageEx couverture, NotificationParam notification, IHub hub);
        Task RefreshAssureEquivalent(Coverage couverture, string connectionId, IHub hub);
        Task OffrePreferentielleEnabled(IPACoverageEx protection, IHub hub, string connectionId);
    }
}
