/*
 * Handles a change to the PeriodeAttente coverage field by only forwarding the notification to the
 * post-notification operations, with false and the DetailPrime summary section, when that handler
 * is present. It makes no client updates of its own, so anything the client receives after this
 * change comes from the post operations.
 */
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Core.Models;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using Microsoft.AspNet.SignalR.Hubs;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using CaseSummarySection = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums.CaseSummarySection;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.HubNotifications
{
    /// <summary>
    /// Replacement du __PeriodeAttente Field Changed__ (CM_38)
    /// </summary>
    public class PeriodeAttenteNotificationHandler : IHubNotification<Coverage>
    {
        #region Private fields
        /// <summary>
        /// Optional: a null value turns ExecuteNotification into a no-op.
        /// </summary>
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IAvenant _serviceAvenant;
        private readonly IProtectionViewModel _assembleurProtection;
        #endregion

        /// <summary>
        /// Dependencies are stored as given, with no null checks.
        /// </summary>
        public PeriodeAttenteNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler, IAvenant serviceAvenant, IProtectionViewModel assembleurProtection)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _serviceAvenant = serviceAvenant;
            _assembleurProtection = assembleurProtection;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            if (_postNotificationOperationsHandler != null)
            {
                // ConfigureAwait(false) lets the continuation resume off the captured request
                // context; nothing after this await needs that context.
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.DetailPrime)
                    .ConfigureAwait(false);
            }
        }
    }
}
