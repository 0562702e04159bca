/*
 * Carries a policy's validation outcome for a connection, with error messages and adjustment
 * messages kept in separate lists.
 */
using System.Collections.Generic;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.CaseTransactions.Notifications
{
    public class CaseTransactionWarningNotification : INotification
    {
        public int PolicyId { get; set; }

        public List<ValidationMessage> ErrorMessages { get; set; }

        public List<ValidationMessage> AdjustmentMessages { get; set; }

        public string ConnectionId { get; set; }
    }
}
