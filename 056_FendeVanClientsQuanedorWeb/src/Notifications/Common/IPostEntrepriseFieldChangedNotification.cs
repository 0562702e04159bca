/*
 * Contract for the notification run after an entreprise field change, sent through an IHub.
 * caseSummaryRefreshLevel defaults to CaseSummarySection.None and adjustmentMessages to null, so
 * callers may pass only the hub and the notification.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using Microsoft.AspNet.SignalR.Hubs;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common
{
    public interface IPostEntrepriseFieldChangedNotification
    {
        Task ExecuteNotification(IHub hub, NotificationParam notification, UIEnums.CaseSummarySection caseSummaryRefreshLevel = UIEnums.CaseSummarySection.None, List<ValidationMessage> adjustmentMessages = null);
    }
}
