using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.CaseTransactions.Notifications
{
    /// <summary>
    /// Raised when one field of the given transaction changes, with the shared notification data.
    /// </summary>
    public class CaseTransactionFieldChangedNotification : BaseNotification, INotification
    {
        public CaseTransaction CaseTransaction { get; set; }

        /// <summary>
        /// The name of the changed property on the CaseTransaction model.
        /// </summary>
        public string ModelFieldName { get; set; }
    }
}
