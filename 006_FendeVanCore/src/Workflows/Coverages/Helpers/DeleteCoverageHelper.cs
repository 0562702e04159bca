/*
 * Deletes a coverage together with its transactions, child coverages, insured links and counter
 * entry, and returns the ids of the insureds it was linked to. When a base coverage is removed, an
 * insured left without another base coverage in the policy also loses its cov-option coverages and
 * all of its insured-coverage rows. DeleteCoverage and DeleteCoverageSync do this work in
 * different orders, and the sync one blocks on async helper calls. Both return null for a null
 * coverage.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CovOptions.Helpers;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Transactions.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    [Bind]
    public class DeleteCoverageHelper : IDeleteCoverageHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IDeleteTransactionsHelper _deleteTransactionsHelper;
        private readonly IPolicyCountersHelper _policyCountersHelper;

        public DeleteCoverageHelper(IFendeVanKernel fendeVanKernel, IDeleteTransactionsHelper deleteTransactionsHelper, IPolicyCountersHelper policyCountersHelper)
        {
            _fendeVanKernel = fendeVanKernel;
            _deleteTransactionsHelper = deleteTransactionsHelper;
            _policyCountersHelper = policyCountersHelper;
        }

        public async Task<List<int>> DeleteCoverage(IFendeVanDbContext dbContext, Coverage coverageToDelete, Policy policy)
        {
            if (coverageToDelete == null)
            {
                return null;
            }

            // Transaction ids come from the loaded navigation collection and are removed in one
            // helper call; a coverage with no transactions skips the helper.
            if (coverageToDelete.Transactions.Any())
            {
                var coverageCaseIdList = coverageToDelete.Transactions.Select(ct => ct.CaseTransactionId).ToList();

                await _deleteTransactionsHelper.DeleteTransactionsAsync(coverageCaseIdList, dbContext);
            }

            // Passing false marks the policy's calculation results as stale, and the Policy the
            // helper returns replaces the coverage's reference.
            coverageToDelete.Policy = await SetCalcResultsAreUpToDateAsync(coverageToDelete.Policy, false, dbContext);

            // Insured ids are captured before the link rows are batch-deleted below, because the
            // cleanup loop and the return value both need them.
            var insuredIds = coverageToDelete.InsuredCoverages.Select(i => i.InsuredId).ToList();

            await _fendeVanKernel.Get<IChildCoverageHelper>().DeleteChildCoverages(coverageToDelete.CoverageId, dbContext);

            await _policyCountersHelper.DecrementCoveragesCounter(policy.PolicyId, dbContext);

            // These Z.EntityFramework.Plus batch deletes run DELETE statements straight in the
            // database without the change tracker; the link rows go before the coverage row they
            // point at.
            await dbContext.InsuredCoverages.Where(ic => ic.CoverageId == coverageToDelete.CoverageId).DeleteAsync();

            await dbContext.Coverages.Where(c => c.CoverageId == coverageToDelete.CoverageId).DeleteAsync();

            await dbContext.SaveChangesAsync(false);

            foreach (var insuredId in insuredIds)
            {
                //If we are deleting a covOption we don't want to be doing any of this stuff.
                if (coverageToDelete.CoverageType != CoverageType.Coverage)
                {
                    break;
                }

                // Counting uses the in-memory policy.Coverages, which the batch delete leaves
                // untouched, so the deleted coverage can still be counted. An insured with base
                // coverages A (being deleted) and B gives 2 and keeps its cov options, while one
                // with only A gives 1 and goes through the cleanup.
                var insuredCoverageCount = policy.Coverages.Count(
                    c => c.InsuredCoverages.Any(ic => ic.InsuredId == insuredId) && c.CoverageType == CoverageType.Coverage);
                if (insuredCoverageCount <= 1)
                {
                    // Each cov option linked to the insured loses its transactions and is removed
                    // through the optional-benefit helper, then every insured-coverage row of that
                    // insured is deleted.
                    var covOptionsToDelete = await dbContext.Coverages.Where(c =>
                        c.InsuredCoverages.Any(ic => ic.InsuredId == insuredId) && (c.CoverageType == CoverageType.CovOption)).ToListAsync();

                    foreach (var covOption in covOptionsToDelete)
                    {
                        if (covOption.Transactions.Any())
                        {
                            var coverageCaseIdList = covOption.Transactions.Select(ct => ct.CaseTransactionId).ToList();

                            await _deleteTransactionsHelper.DeleteTransactionsAsync(coverageCaseIdList, dbContext);
                        }

                        await _fendeVanKernel.Get<IDeleteOptionalBenefitHelper>().DeleteOptionalBenefit(covOption.CoverageId, dbContext);
                    }
                    await dbContext.InsuredCoverages.Where(ic => ic.InsuredId == insuredId).DeleteAsync();
                }
            }

            // A second save persists what the cov-option cleanup changed through the context.
            await dbContext.SaveChangesAsync(false);

            return insuredIds;
        }

        /// <summary>
        /// Sync version. Child coverages are removed after the insured loop, with a null context.
        /// </summary>
        public List<int> DeleteCoverageSync(IFendeVanDbContext dbContext, Coverage coverageToDelete, Policy policy)
        {
            if (coverageToDelete == null)
            {
                return null;
            }

            if (coverageToDelete.Transactions.Any())
            {
                var coverageCaseIdList = coverageToDelete.Transactions.Select(ct => ct.CaseTransactionId).ToList();

                _deleteTransactionsHelper.DeleteTransactions(coverageCaseIdList, dbContext);
            }

            coverageToDelete.Policy = SetCalcResultsAreUpToDate(coverageToDelete.Policy, false, dbContext);

            var insuredIds = new List<int>();
            // Ids are gathered inside the cleanup loop, so for a non-Coverage type the loop breaks
            // after adding the first one and only that insured id is returned.
            foreach (var insuredCoverage in coverageToDelete.InsuredCoverages)
            {
                insuredIds.Add(insuredCoverage.InsuredId);
                //If we are deleting a covOption we don't want to be doing any of this stuff.
                if (coverageToDelete.CoverageType != CoverageType.Coverage) 
                {
                    break;
                }

                var insuredCoverageCount = policy.Coverages.Count(
                    c => c.InsuredCoverages.Any(ic => ic.InsuredId == insuredCoverage.InsuredId) &&
                         c.CoverageType == CoverageType.Coverage);
                if (insuredCoverageCount <= 1)
                {
                    // Unlike the async version, the insured's link rows are deleted before its cov
                    // options are processed, and all of this precedes the child coverage, counter
                    // and coverage deletions.
                    var covOptionsToDelete = dbContext.Coverages.Where(c =>
                    c.InsuredCoverages.Any(ic => ic.InsuredId == insuredCoverage.InsuredId) &&
                    (c.CoverageType == CoverageType.CovOption)).ToList();

                    dbContext.InsuredCoverages.Where(ic => ic.InsuredId == insuredCoverage.InsuredId).Delete();

                    foreach (var covOption in covOptionsToDelete)
                    {
                        if (covOption.Transactions.Any())
                        {
                            var coverageCaseIdList = covOption.Transactions.Select(ct => ct.CaseTransactionId).ToList();

                            _deleteTransactionsHelper.DeleteTransactions(coverageCaseIdList, dbContext);
                        }

                        _fendeVanKernel.Get<IDeleteOptionalBenefitHelper>().DeleteOptionalBenefit(covOption.CoverageId, dbContext).GetAwaiter().GetResult();
                    }
                }
            }

            _fendeVanKernel.Get<IChildCoverageHelper>().DeleteChildCoveragesSync(coverageToDelete.CoverageId, null);

            // GetAwaiter().GetResult() blocks on the async helpers and rethrows their exceptions
            // unwrapped rather than as an AggregateException.
            _policyCountersHelper.DecrementCoveragesCounter(policy.PolicyId, dbContext).GetAwaiter().GetResult();

            dbContext.InsuredCoverages.Where(ic => ic.CoverageId == coverageToDelete.CoverageId).Delete();

            dbContext.Coverages.Where(c => c.CoverageId == coverageToDelete.CoverageId).Delete();

            dbContext.SaveChanges(false);
            return insuredIds;
        }

        /// <summary>
        /// Both private wrappers resolve ICalcResultsAreUpToDateHelper from the kernel per call and
        /// hand back the Policy it returns.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }

        private Policy SetCalcResultsAreUpToDate(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDate(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
