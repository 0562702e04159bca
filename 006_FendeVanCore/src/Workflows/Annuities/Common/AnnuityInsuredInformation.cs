/*
 * Pairs an insured's id with that insured's type for one annuity.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Annuities.Common
{
  public class AnnuityInsuredInformation
  {
    public int InsuredId { get; set; }
    public InsuredType InsuredType { get; set; }
  }
}
