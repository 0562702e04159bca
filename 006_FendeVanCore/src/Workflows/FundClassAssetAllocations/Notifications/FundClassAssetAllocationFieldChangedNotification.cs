/*
 * Notification that carries a policy id, a connection id and a list of validation messages about
 * adjustments, and holds no logic of its own.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Notifications
{
    public class FundClassAssetAllocationFieldChangedNotification : INotification
    {
        public int PolicyId { get; set; }

        public string ConnectionId { get; set; }

        public List<ValidationMessage> AdjustmentMessages { get; set; }
    }
}
