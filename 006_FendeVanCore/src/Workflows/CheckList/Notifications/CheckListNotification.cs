/*
 * Declares a ShortBus notification that carries a policy id, a connection id and an action type,
 * plus an empty class typed as a request for that notification.
 */
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;
using ShortBus;

namespace FendeVan.Core.Workflows.CheckList.Notifications
{
    public class CheckListNotification : INotification
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
        public CommandActionType ActionType { get; set; }
    }

    public class CheckListNotificationHandler : IAsyncRequest<CheckListNotification>
    {
        
    }
}
