/*
 * Contract for the notification run after a participant field change, sent through an IHub.
 * caseSummaryRefreshLevel defaults to CaseSummarySection.None and adjustmentMessages to null, so
 * callers may pass only the hub and the notification.
 */
using System.Collections.Generic;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common
{
    public interface IPostParticipantFieldChangedNotification
    {
        Task ExecuteNotification(IHub hub, NotificationParam notification, UIEnums.CaseSummarySection caseSummaryRefreshLevel = UIEnums.CaseSummarySection.None, List<ValidationMessage> adjustmentMessages = null);
    }
}
