/*
 * Request carrying optional annuity, policy and coverage ids plus a list of transaction details;
 * its handler copies the same three ids onto every transaction it builds.
 */
using System.Collections.Generic;

using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.Common.Responses;

using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
  public class CreateCaseTransactionsCommand : IAsyncRequest<CreateCaseTransactionsCommandResponse>
  {
    public int? AnnuityId { get; set; }
    public int? PolicyId { get; set; }
    public int? CoverageId { get; set; }
    public List<CaseTransactionInformation> CaseTransactionsInformations { get; set; }
  }
}
