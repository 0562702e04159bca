/*
 * Request, answered with a GetCaseTransactionsCommandResponse, that identifies case transactions
 * by an optional policy id and annuity id.
 */
using FendeVan.Core.Workflows.Common.Responses;

using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
  public class GetCaseTransactionsCommand : IAsyncRequest<GetCaseTransactionsCommandResponse>
  {
    public int? PolicyId { get; set; }
    public int? AnnuityId { get; set; }
  }
}
