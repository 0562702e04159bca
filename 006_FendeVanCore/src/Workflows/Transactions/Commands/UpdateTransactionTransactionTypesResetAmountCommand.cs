/*
 * Describes a request that changes a transaction's type, sub type and tertiary type, found by
 * CaseTransactionId. It has the same fields as the types-only command.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    /// <summary>
    /// It implements both the async and the sync ShortBus request interfaces, so the same message
    /// can be sent through either RequestAsync or Request.
    /// </summary>
    public class UpdateTransactionTransactionTypesResetAmountCommand : IAsyncRequest<CommandResponse>, IRequest<CommandResponse>
    {
        /// <summary>
        /// Gets or sets the case transaction identifier.
        /// </summary>
        /// <value>
        /// The case transaction identifier.
        /// </value>
        public int CaseTransactionId { get; set; }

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
    }
}
