/*
 * Declares case-summary queries that work per policy and per coverage: optional-benefit cost and
 * calculation key, loan and withdrawal totals, single-premium detection, and mapping of coverages
 * and insureds into summary information. The cost and list builders take a calcResultsAreAvailable
 * flag from the caller. The loan total, the withdrawal total and the cost read from calculation
 * results come back nullable.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.Portfolios.Queries.Helpers
{
    public interface ICaseSummaryQueryHelper
    {
        string GetOptionalBenefitCalcKey(Coverage optionalBenefit);

        Task<decimal?> GetOptionBenefitCostFromCalc(int policyId, Coverage optionalBenefit);

        Task<int?> GetTotalLoanAmount(int policyId);

        Task<int?> GetTotalWithdrawalAmount(int policyId);

        Task<bool> HasSinglePremiumCoverage(int policyId);

        Task<decimal> GetOptionalBenefitCost(bool calcResultsAreAvailable, int policyId, Coverage optionalBenefit);

        Task<List<CaseSummaryCoverageInformation>> GetCoverageInformationList(IEnumerable<Coverage> coverages, bool calcResultsAreAvailable, Models.Policy policy);

        Task<List<InsuredInformation>> GetInsuredInformationList(bool calcResultsAreAvailable, Models.Policy policyEntity, Coverage coverage);

        InsuredInformation GetInsuredInformation(Insured insured);
    }
}
