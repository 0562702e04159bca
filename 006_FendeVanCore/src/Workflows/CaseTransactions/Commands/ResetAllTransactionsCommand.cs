/*
 * Request to reset the transactions of every policy in one portfolio.
 */
using FendeVan.Core.Workflows.Common.Responses;

using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
  public class ResetAllTransactionsCommand: IAsyncRequest <CommandResponse>
  {
    public int PortfolioId { get; set; }
  }
}
