/*
 * Save result: the echoed new flag, the validation outcome, and the saved entity, which stays null
 * on a validation failure or an unknown id.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
  public class SaveCaseTransactionCommandResponse : CommandResponseWithValidation
  {
    public bool IsNew { get; set; }
    public bool IsValid { get; set; }
    public CaseTransaction CaseTransaction { get; set; }
  }
}
