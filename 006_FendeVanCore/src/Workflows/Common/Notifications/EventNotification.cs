/*
 * Describes an event on a portfolio's policy: the affected entity, its EventType and
 * CommandActionType, and a connection id. It can be published or sent as a request answered with
 * itself.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;
using ShortBus;

namespace FendeVan.Core.Workflows.Common.Notifications
{
    public class EventNotification : INotification, IAsyncRequest<EventNotification>
    {
        public int PortfolioId { get; set; }

        public int PolicyId { get; set; }

        public string ConnectionId { get; set; }

        public object Entity { get; set; }

        public EventType EventType { get; set; }

        public CommandActionType ActionType { get; set; }
    }
}
