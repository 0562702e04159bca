/*
 * Generic post-notification contract with the same shape as the field-changed notifications, plus
 * an afficherModale flag. The flag defaults to false and sits before caseSummaryRefreshLevel, so
 * positional callers must supply it first.
 */
using System.Collections.Generic;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common
{
    public interface IPostNotificationOperations
    {
        Task ExecuteNotification(IHub hub, NotificationParam notification, bool afficherModale = false, UIEnums.CaseSummarySection caseSummaryRefreshLevel = UIEnums.CaseSummarySection.None, List<ValidationMessage> adjustmentMessages = null);
    }
}
