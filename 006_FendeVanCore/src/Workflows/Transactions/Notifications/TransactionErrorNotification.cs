/*
 * Notification for transaction errors that carries a list of entity ids and a connection id.
 */
using System.Collections.Generic;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Transactions.Notifications
{
    public class TransactionErrorNotification : INotification
    {
        public IList<int> EntityIds { get; set; }

        public string ConnectionId { get; set; }
    }
}
