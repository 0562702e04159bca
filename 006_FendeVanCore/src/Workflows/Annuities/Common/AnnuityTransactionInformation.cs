/*
 * Data carrier for one case transaction on an annuity: its type, an optional sub and tertiary
 * type, and an optional amount, source and destination class, and start age.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Annuities.Common
{
  public class AnnuityTransactionInformation
  {
    public int CaseTransactionId { get; set; }
    public TransactionType TransactionType { get; set; }
    public TransactionSubType? SubType { get; set; }
    public TransactionTertiaryType? TertiaryType { get; set; }
    public decimal? Amount { get; set; }
    public TransactionClass? Source { get; set; }
    public TransactionClass? Destination { get; set; }
    public int? StartAge { get; set; }
  }
}
