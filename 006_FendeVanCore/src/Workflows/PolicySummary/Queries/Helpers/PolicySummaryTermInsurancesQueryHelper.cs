/*
 * Lists a policy's term and term-additional-insured coverages as summary rows, with amount,
 * duration, renewal and early-termination flags, and cost. A coverage yields a row only when it
 * has an insured link and at least one transaction; any other coverage is skipped without notice.
 * Cost comes from an optional helper fetched from the kernel.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CovOptions.Helpers.TermInsurance;
using FendeVan.Core.Workflows.PolicySummary.Queries.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.PolicySummary.Queries.Helpers;

[Bind]
public class PolicySummaryTermInsurancesQueryHelper : IPolicySummaryTermInsurancesQueryHelper
{
	private readonly IFendeVanDbContextFactory _dbContextFactory;

	private readonly IFendeVanKernel _fendeVanKernel;

	public PolicySummaryTermInsurancesQueryHelper(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel)
	{
		_dbContextFactory = dbContextFactory;
		_fendeVanKernel = fendeVanKernel;
	}

	public async Task<List<PolicySummaryTermInsuranceDetailsInformation>> RetrieveDetailsInformation(int policyId)
	{
		List<PolicySummaryTermInsuranceDetailsInformation> detailsInformation = new List<PolicySummaryTermInsuranceDetailsInformation>();
		List<Coverage> coverages = await _dbContextFactory.Get().Coverages.Where((Coverage c) => c.PolicyId == policyId && (c.ProductCode == CoverageProductCode.Term || c.ProductCode == CoverageProductCode.TermAdditionalInsured)).ToListAsync();
		// Fetched once for all coverages; when unbound, every row's Cost is 0 and no cost call is
		// made.
		ITermInsuranceBenefitCostHelper termInsuranceBenefitCostHelper = _fendeVanKernel.TryGet<ITermInsuranceBenefitCostHelper>();
		foreach (Coverage coverage in coverages)
		{
			// Only the first linked insured is reported; a coverage with no insured link gets no
			// row at all, not a row with empty names.
			Insured insured = coverage.InsuredCoverages.Select((InsuredCoverage ic) => ic.Insured).FirstOrDefault();
			if (insured == null)
			{
				continue;
			}
			// Any transaction type counts here, unlike the optional benefits query, and the first
			// one's amount becomes Amount; with no transaction the coverage is dropped.
			Transaction coverageTransaction = coverage.Transactions.FirstOrDefault();
			if (coverageTransaction != null)
			{
				detailsInformation.Add(new PolicySummaryTermInsuranceDetailsInformation
				{
					InsuredId = insured.InsuredId,
					FirstName = insured.Participant.FirstName,
					LastName = insured.Participant.LastName,
					Amount = coverageTransaction.Amount,
					EarlyCoverageTermination = coverage.EarlyCoverageTermination,
					HasRenewalProtectionBenefit = coverage.RenewalProtectionBenefit,
					CoverageDuration = coverage.CoverageDuration,
					Cost = ((termInsuranceBenefitCostHelper == null) ? 0m : (await termInsuranceBenefitCostHelper.GetTermInsuranceCost(policyId, coverage)))
				});
			}
		}
		// Rows keep the query's order, and skipped coverages leave no gaps.
		return detailsInformation;
	}
}
