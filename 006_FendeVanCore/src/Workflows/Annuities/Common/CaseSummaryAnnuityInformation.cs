/*
 * Row of the case summary for one annuity, holding its id, position, lives type, and optional
 * scenario, plan and interest rate types, plus the clients on the case.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Annuities.Common
{
  public class CaseSummaryAnnuityInformation
  {
    /// <summary>
    /// The case-summary handler sets this one-based, while AnnuityMapperHelper sets it zero-based.
    /// </summary>
    public int Index { get; set; }
    public int AnnuityId { get; set; }
    public AnnuityLivesType AnnuityLivesType { get; set; }
    public AnnuityEconomicScenarioType? EconomicScenarioType { get; set; }
    public AnnuityPlanType? PlanType { get; set; }
    public AnnuityInterestRateType? InterestRate { get; set; }
    public List<InsuredInformation> Clients { get; set; }
  }
}
