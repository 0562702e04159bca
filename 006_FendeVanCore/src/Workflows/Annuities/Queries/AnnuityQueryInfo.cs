/*
 * Annuity details returned by the annuity queries, extending AnnuityInformation with selectable
 * plan types keyed by string, insured and transaction counts, and the reference annuitant's name
 * and optional age. It also carries graph options, per-class asset-allocation visibility flags and
 * metadata.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Annuities.Common;
using FendeVan.Core.Models;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Annuities.Queries
{
  public class AnnuityQueryInfo : AnnuityInformation
  {
    public Dictionary<string, AnnuityPlanType> PlanTypes { get; set; }
    public int InsuredCount { get; set; }
    public string ReferenceAnnuitantFirstName { get; set; }
    public string ReferenceAnnuitantLastName { get; set; }
    public int? ReferenceAnnuitantAge { get; set; }
    public List<GraphGraphOption> GraphGraphOptionList { get; set; }
    public bool InvestmentAssetAllocationIsVisible { get; set; }
    public bool EstateAssetAllocationIsVisible { get; set; }
    public bool IncomeAssetAllocationIsVisible { get; set; }
    public int TransactionCount { get; set; }
    public List<BaseMetadata> Metadata { get; set; }
  }
}
