/*
 * Response to GetCaseTransactionsCommand carrying display flags (wizard, checklist, transaction
 * deposit, report), calculation and save status, a description, and non-nullable portfolio, policy
 * and annuity ids.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
  public class GetCaseTransactionsCommandResponse : CommandResponse
  {
    public bool ShowWizard { get; set; }
    public bool ShowCheckList { get; set; }
    public bool CalcFailed { get; set; }
    public bool ShowTransactionDeposit { get; set; }
    public bool AlreadySaved { get; set; }
    public string Description { get; set; }
    public int PortfolioId { get; set; }
    public int PolicyId { get; set; }
    public int AnnuityID { get; set; }
    public bool EnableReport { get; set; }
  }
}
