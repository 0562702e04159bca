/*
 * Two request types carry the same fields for changing a case transaction's type, subtype and
 * tertiary type. The second is a distinct type, so a handler can tell them apart. It implements
 * both IAsyncRequest and IRequest, so it can be sent either asynchronously or synchronously.
 */
using ShortBus;

using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    public class UpdateCaseTransactionTransactionTypesCommand : IAsyncRequest<CommandResponse>
    {
        public int CaseTransactionId { get; set; }
        public CaseTransactionType TransactionType { get; set; }
        /// <summary>
        /// SubType and TertiaryType are nullable and may be left unset. TransactionType always has
        /// a value, which is the enum's zero value if it is not set.
        /// </summary>
        public CaseTransactionSubType? SubType { get; set; }
        public CaseTransactionTertiaryType? TertiaryType { get; set; }
    }

    public class UpdateCaseTransactionTransactionTypesResetAmountCommand : IAsyncRequest<CommandResponse>, IRequest<CommandResponse>
    {
        public int CaseTransactionId { get; set; }
        public CaseTransactionType TransactionType { get; set; }
        public CaseTransactionSubType? SubType { get; set; }
        public CaseTransactionTertiaryType? TertiaryType { get; set; }
    }
}
