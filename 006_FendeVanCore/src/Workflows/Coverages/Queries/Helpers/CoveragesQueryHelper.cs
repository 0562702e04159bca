/*
 * Turns a CoveragesQueryContainer into the CoverageQueryInformation list returned for a policy.
 * Per-coverage fields come from each CoverageQueryHelper. The container's product and insured
 * lists are attached to every entry. Policy-wide values come from a separate query of the policy's
 * coverages. After the entries are built, a second pass fills the solved amount, the
 * solve-by-payment flag and the specified payment for each coverage, awaiting one call at a time
 * on the caller's dbContext.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Core.Workflows.Coverages.Helpers;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Queries.Helpers
{
    [Bind]
    public class CoveragesQueryHelper : ICoveragesQueryHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICoverageTransactionHelper _coverageTransactionHelper;

        public CoveragesQueryHelper(IFendeVanKernel fendeVanKernel,
            ICoverageTransactionHelper coverageTransactionHelper)
        {
            _fendeVanKernel = fendeVanKernel;
            _coverageTransactionHelper = coverageTransactionHelper;
        }

        /// <summary>
        /// Entries keep the order of coveragesQuery.CoverageQueryList. The dbContext is passed in
        /// rather than created here.
        /// </summary>
        public async Task<List<CoverageQueryInformation>> MapCoverageQueryInfoList(
            CoveragesQueryContainer coveragesQuery,
            IFendeVanDbContext dbContext,
            int policyId)
        {
            // This counts every coverage-type row for the policy that passes FilterByIsOwner, not
            // just the base top-level ones being listed. So TotalCoverages can exceed the number
            // of entries, and CaseHasJointCoverage is true when any such row's lives type is not
            // Single.
            var coverages = await dbContext.Coverages.FilterByIsOwner()
                .Where(c => c.CoverageType == CoverageType.Coverage && c.PolicyId == policyId).ToListAsync();

            // Index is 1-based from list position, so the first entry gets 1 and the third gets 3.
            // CoverageProducts and Insureds are the same list instances on every entry.
            // ChildCoverages relies on the static AutoMapper configuration having a Coverage to
            // CoverageInformation map. ApplicablePremiumOptions always starts empty.
            var coverageQueryInfoList = coveragesQuery.CoverageQueryList
                .Select((coverageQueryInfo, index) => new CoverageQueryInformation
                {
                    Index = index + 1,
                    CoverageId = coverageQueryInfo.CoverageId,
                    CoverageLivesType = coverageQueryInfo.CoverageLivesType,
                    SingleLifeInsuredId = coverageQueryInfo.SingleLifeInsuredId,
                    JointFirstToDieInsuredId = coverageQueryInfo.JointFirstToDieInsuredId,
                    Coverage = coverageQueryInfo.Coverage,
                    CoverageProducts = coveragesQuery.CoverageProductInfoList,
                    RenewalProtectionBenefit = coverageQueryInfo.RenewalProtectionBenefit,
                    PaymentMode = coverageQueryInfo.PaymentMode,
                    EarlyCoverageTermination = coverageQueryInfo.EarlyCoverageTermination,
                    CoverageDuration = coverageQueryInfo.CoverageDuration,
                    PremiumOptionDuration = coverageQueryInfo.PremiumOptionDuration,
                    PremiumOptionToAge = coverageQueryInfo.PremiumOptionToAge,
                    MinCoverageAmount = coverageQueryInfo.MinCoverageAmount,
                    MaxCoverageAmount = coverageQueryInfo.MaxCoverageAmount,
                    Insureds = coveragesQuery.InsuredInformationList,
                    TotalCoverages = coverages.Count,
                    CaseHasJointCoverage = coverages.Any(c => c.CoverageLivesType != CoverageLivesType.Single),
                    MaturityBenefitOption = coverageQueryInfo.MaturityBenefitOption,
                    PremiumIncrease = coverageQueryInfo.PremiumIncrease,
                    CostOfInsuranceType = coverageQueryInfo.CostOfInsuranceType,
                    CostOfInsuranceTypes = coverageQueryInfo.CostOfInsuranceTypes,
                    CaseTransactions = coverageQueryInfo.CaseTransactions,
                    ChildCoverages = Mapper.Map<IEnumerable<Coverage>, IEnumerable<CoverageInformation>>(coverageQueryInfo.ChildCoverages),
                    ApplicableTransactionSubTypes = coverageQueryInfo.ApplicableCaseTransactionSubTypes,
                    ApplicableCoverageLivesTypes = coverageQueryInfo.ApplicableCoverageLivesTypes,
                    ApplicablePremiumOptions = new List<int>()
                }).ToList();
            // Resolved once per call and reused for every entry.
            var coverageTransactionAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();

            // Each await finishes before the next starts. This keeps the shared dbContext from
            // seeing concurrent operations, which Entity Framework does not support on one
            // context.
            foreach (var coverageQueryInfo in coverageQueryInfoList)
            {
                coverageQueryInfo.SolvedAmount = await coverageTransactionAmountHelper
                    .RetrieveSolved(coverageQueryInfo.CoverageId);
                coverageQueryInfo.SolveByPayment = await _coverageTransactionHelper
                    .IsSolveByPaymentAsync(coverageQueryInfo.CoverageId, dbContext);
                coverageQueryInfo.SpecifyPayment = await coverageTransactionAmountHelper
                    .RetrieveSpecified(coverageQueryInfo.CoverageId);
            }

            // Every entry now has SolvedAmount, SolveByPayment and SpecifyPayment filled in.
            return coverageQueryInfoList;
        }
    }
}
