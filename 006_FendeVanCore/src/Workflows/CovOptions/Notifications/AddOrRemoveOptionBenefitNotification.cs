using FendeVan.Core.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;
using System.Collections.Generic;
using FendeVan.Shared.Infrastructure.Types;

// ReSharper disable once CheckNamespace
namespace FendeVan.Core.Workflows.CovOptions.Notifications
{
    /// <summary>
    /// Notification payload for an optional benefit that was added or removed, carrying the policy
    /// and portfolio ids, the changed field and value, the affected Coverage, adjustment messages
    /// and the command action type. FieldValue is typed as object, so value types arrive boxed and
    /// handlers must cast them back.
    /// </summary>
    public class AddOrRemoveOptionBenefitNotification : INotification
    {
        public int EntityId { get; set; }
        public int PolicyId { get; set; }
        public int PortfolioId { get; set; }
        public string FieldName { get; set; }
        public object FieldValue { get; set; }
        public string ConnectionId { get; set; }
        public List<ValidationMessage> AdjustmentMessages { get; set; }
        public Coverage OptionalBenefit { get; set; }
        public CommandActionType ActionType { get; set; }
        public bool RefreshCaseSummaryOptionalBenefitsSection { get; set; }
    }
}
