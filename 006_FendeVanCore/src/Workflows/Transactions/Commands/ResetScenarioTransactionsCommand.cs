using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Models.Messages;
using FendeVan.Shared.Workflows.Common.Responses;
using ShortBus;
using CommandResponse = FendeVan.Shared.Workflows.Common.Responses.CommandResponse;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    /// <summary>
    /// Carries the policy and which parent level of transactions to reset; the handling is not in
    /// this command.
    /// </summary>
    public class ResetScenarioTransactionsCommand : IAsyncRequest<CommandResponse>
    {
        public int PolicyId { get; set; }
        public TransactionParent TransactionParent { get; set; }
    }
}
