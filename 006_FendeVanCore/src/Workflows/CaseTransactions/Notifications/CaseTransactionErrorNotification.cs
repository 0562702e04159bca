/*
 * Carries the ids of entities whose case transactions raised an error and the connection to
 * notify.
 */
using System.Collections.Generic;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.CaseTransactions.Notifications
{
    public class CaseTransactionErrorNotification : INotification
    {
        public IList<int> EntityIds { get; set; }

        public string ConnectionId { get; set; }
    }
}
