/*
 * Request for deleting all transactions, answered with a plain CommandResponse; it names the
 * policy, an optional coverage or annuity, the TransactionParent, a connection id and a
 * recalculation flag.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    public class DeleteAllTransactionsCommand : IAsyncRequest<CommandResponse>
    {
        public int PolicyId { get; set; }
        public int? CoverageId { get; set; }
        public int? AnnuityId { get; set; }
        public string ConnectionId { get; set; }
        public bool RunCalc { get; set; }
        public TransactionParent TransactionParent { get; set; }
    }
}
