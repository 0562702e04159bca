/*
 * Holds one optional benefit row of the policy summary, with ids, cost, amounts, lifetime flag,
 * owner waiver type and client details. Nullable amounts stay null when their helper is unbound or
 * does not apply.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicySummary.Queries.Information;

public class PolicySummaryOptionalBenefitDetailsInformation
{
	public int Index { get; set; }

	public int CoverageId { get; set; }

	public decimal? Cost { get; set; }

	public decimal? SolvedAmount { get; set; }

	public decimal? ConversionAmount { get; set; }

	public decimal? WeeklyBenefit { get; set; }

	public bool IsLifeTime { get; set; }

	public CoverageProductCode ProductCode { get; set; }

	public CoverageProductCode OwnerWaiverType { get; set; }

	public PolicySummaryClientDetailsInformation Client { get; set; }
}
