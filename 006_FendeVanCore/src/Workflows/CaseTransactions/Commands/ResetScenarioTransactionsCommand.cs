/*
 * Request to reset one policy's transactions; ResetAllTransactionsCommandHandler sends one per
 * policy and leaves TransactionParent at its default.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;

using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
  public class ResetScenarioTransactionsCommand: IAsyncRequest<CommandResponse>
  {
    public int PolicyId { get; set; }
    public CaseTransactionParent TransactionParent { get; set; }
  }
}
