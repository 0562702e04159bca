/*
 * Notification for a policy that keeps validation messages in two separate lists, errors and
 * adjustments. Neither list is created here, so both start as null.
 */
using System.Collections.Generic;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.Transactions.Notifications
{
    public class TransactionWarningNotification : INotification
    {
        public int PolicyId { get; set; }

        public List<ValidationMessage> ErrorMessages { get; set; }

        public List<ValidationMessage> AdjustmentMessages { get; set; }
        
        public string ConnectionId { get; set; }
    }
}
