/*
 * Flat data carrier for one annuity's settings: plan, lives, economic scenario, interest rate type
 * and an optional fixed rate. It also holds case-level values such as the total annuity count,
 * whether the case has a joint annuity, an optional wizard mode and the elected age.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Annuities.Common
{
  public class AnnuityInformation
  {
    public int Index { get; set; }
    public int AnnuityId { get; set; }
    public AnnuityPlanType PlanType { get; set; }
    public AnnuityLivesType AnnuityLivesType { get; set; }
    public AnnuityEconomicScenarioType EconomicScenarioType { get; set; }
    public decimal? FixedRate { get; set; }
    public AnnuityInterestRateType InterestRateType { get; set; }
    public bool CaseHasJointAnnuity { get; set; }
    public int TotalAnnuities { get; set; }
    public AnnuityWizardMode? WizardMode { get; set; }
    public int ElectedAge { get; set; }
  }
}
