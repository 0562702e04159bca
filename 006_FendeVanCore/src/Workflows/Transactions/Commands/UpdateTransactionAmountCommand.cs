/*
 * Describes a request to set an amount on a transaction. The target is identified by optional
 * coverage, annuity and policy ids together with the transaction's type, sub type, tertiary type
 * and parent. It carries only data, and CommandResponse is its declared result.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    /// <summary>
    /// The ids, Amount, SubType and TertiaryType are nullable so a sender can leave them unset.
    /// TransactionType and TransactionParent are non-nullable enums and take their zero value when
    /// not assigned.
    /// </summary>
    public class UpdateTransactionAmountCommand : IAsyncRequest<CommandResponse>
    {
        /// <summary>
        /// Gets or sets the coverage identifier.
        /// </summary>
        /// <value>
        /// The coverage identifier.
        /// </value>
        public int? CoverageId { get; set; }

        /// <summary>
        /// Gets or sets the annuity identifier.
        /// </summary>
        /// <value>
        /// The annuity identifier.
        /// </value>
        public int? AnnuityId { get; set; }

        /// <summary>
        /// Gets or sets the policy identifier.
        /// </summary>
        /// <value>
        /// The policy identifier.
        /// </value>
        public int? PolicyId { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        public decimal? Amount { get; set; }

        /// <summary>
        /// Gets or sets the type of the transaction.
        /// </summary>
        /// <value>
        /// The type of the transaction.
        /// </value>
        public TransactionType TransactionType { get; set; }

        /// <summary>
        /// Gets or sets the sub type.
        /// </summary>
        /// <value>
        /// The sub type.
        /// </value>
        public TransactionSubType? SubType { get; set; }

        /// <summary>
        /// Gets or sets the type of the tertiary.
        /// </summary>
        /// <value>
        /// The type of the tertiary.
        /// </value>
        public TransactionTertiaryType? TertiaryType { get; set; }

        /// <summary>
        /// Gets or sets the type of the transaction top level.
        /// </summary>
        /// <value>
        /// The type of the transaction top level.
        /// </value>
        public TransactionParent TransactionParent { get; set; }
    }
}
