/*
 * Intermediate shape of one annuity's query data: ids, type settings, linked insureds and
 * transactions, and asset-allocation visibility per class.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Annuities.Common;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Core.Workflows.Annuities.Queries
{
  public class AnnuityQueryHelper
  {
    public int AnnuityId { get; set; }
    public int PolicyId { get; set; }

    public AnnuityLivesType AnnuityLivesType { get; set; }
    /// <summary>
    /// First Primary insured's id, or null when none; InsuredAnnuities must be assigned before
    /// reading this, since it is enumerated on each call.
    /// </summary>
    public int? SingleLifeInsuredId
    {
      get { return InsuredAnnuities.Any(i => i.InsuredType == InsuredType.Primary) ? InsuredAnnuities.First(i => i.InsuredType == InsuredType.Primary).InsuredId : (int?)null; }
    }
    /// <summary>
    /// Same lookup as SingleLifeInsuredId but for the Joint type, so an annuity with one Primary
    /// and one Joint insured yields both ids.
    /// </summary>
    public int? JointInsuredId
    {
      get { return InsuredAnnuities.Any(i => i.InsuredType == InsuredType.Joint) ? InsuredAnnuities.First(i => i.InsuredType == InsuredType.Joint).InsuredId : (int?)null; }
    }
    public AnnuityPlanType PlanType { get; set; }
    public AnnuityEconomicScenarioType EconomicScenarioType { get; set; }
    public decimal? FixedRate { get; set; }
    public AnnuityInterestRateType InterestRateType { get; set; }

    public IEnumerable<AnnuityInsuredInformation> InsuredAnnuities { get; set; }
    public IEnumerable<AnnuityTransactionInformation> CaseTransactions { get; set; }
    public bool InvestmentAssetAllocationIsVisible { get; set; }
    public bool EstateAssetAllocationIsVisible { get; set; }
    public bool IncomeAssetAllocationIsVisible { get; set; }
  }
}
