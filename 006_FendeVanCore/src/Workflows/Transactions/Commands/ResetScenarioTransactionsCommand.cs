/*
 * Carries a request to reset a policy's scenario transactions: the PolicyId and the
 * TransactionParent level to act on, answered with a CommandResponse.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using CommandResponse = FendeVan.Core.Workflows.Common.Responses.CommandResponse;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    public class ResetScenarioTransactionsCommand : IAsyncRequest<CommandResponse>
    {
        public int PolicyId { get; set; }
        public TransactionParent TransactionParent { get; set; }
    }
}
