/*
 * Mediator notification for an optional benefit being added or removed. It carries the coverage
 * involved, its policy and portfolio, the field change that triggered it, any adjustment messages,
 * the originating connection and a flag asking for the case summary's optional benefits section to
 * be refreshed.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Workflows.CovOptions.Notifications
{
    public class AddOrRemoveOptionalBenefitNotification : INotification
    {
        /// <summary>
        /// It implements INotification directly rather than deriving from BaseNotification, so it
        /// declares each field-change property itself.
        /// </summary>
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
