/*
 * Mediator request answered with a CommandResponse. It carries a required policy id, nullable
 * coverage and annuity ids, the parent kind, a client connection id and a RunCalc flag.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    public class DeleteAllCaseTransactionsCommand : IAsyncRequest<CommandResponse>
    {
        public int PolicyId { get; set; }
        public int? CoverageId { get; set; }
        public int? AnnuityId { get; set; }
        public string ConnectionId { get; set; }
        public bool RunCalc { get; set; }
        /// <summary>
        /// Uses the same parent enum that the create handler switches on to pick its path.
        /// </summary>
        public CaseTransactionParent TransactionParent { get; set; }
    }
}
