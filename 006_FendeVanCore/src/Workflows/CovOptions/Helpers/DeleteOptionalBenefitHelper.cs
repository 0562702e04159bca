/*
 * Deletes an optional-benefit coverage together with its child coverages, and removes each one's
 * insured links and transactions. It then marks the policy's calc results stale and saves. After
 * the save, it also deletes the parent coverage once that benefit no longer applies to any insured
 * on the policy. DeleteOptionalBenefit calls itself for the parent with the same context, so
 * removing the last applicable child of a root takes the root with it.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.CovOptions.Helpers.Information;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    [Bind]
    public class DeleteOptionalBenefitHelper : IDeleteOptionalBenefitHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IGetApplicableOptionalBenefitsHelper _getApplicableOptionalBenefitsHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public DeleteOptionalBenefitHelper(IFendeVanKernel fendeVanKernel, IGetApplicableOptionalBenefitsHelper getApplicableOptionalBenefitsHelper, IFendeVanDbContextFactory dbContextFactory)
        {
            _fendeVanKernel = fendeVanKernel;
            _getApplicableOptionalBenefitsHelper = getApplicableOptionalBenefitsHelper;
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Returns the removed coverage, or null when no coverage has coverageId. A null dbContext
        /// is replaced by one from the factory.
        /// </summary>
        public async Task<Coverage> DeleteOptionalBenefit(int coverageId, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get();

            var coverageToDelete = await dbContext.Coverages.Where(c => c.CoverageId == coverageId).Include(c => c.InsuredCoverages).Include(c => c.Transactions).FirstOrDefaultAsync();
            if (coverageToDelete == null) return null;

            var parentCoverageToDelete = coverageToDelete.ParentCoverage;
            
            // Children are loaded with their links and transactions so that the removals can be
            // queued for one save. Deleting a root this way clears every insured's child.
            var childCoveragesToDelete = await dbContext.Coverages.Where(c => c.ParentCoverageId == coverageToDelete.CoverageId).Include(c => c.InsuredCoverages).Include(c => c.Transactions).ToListAsync();
            if (childCoveragesToDelete.Any())
            {
                foreach (var childCoverageToDelete in childCoveragesToDelete)
                {
                    // Dependent rows are removed before the child itself, so that no link or
                    // transaction is left pointing at a removed coverage.
                    RemoveInsuredCoveragesFromCoverage(childCoverageToDelete, dbContext);
                    RemoveTransactionsFromCoverage(childCoverageToDelete, dbContext);
                    dbContext.Coverages.Remove(childCoverageToDelete);
                }
            }

            RemoveInsuredCoveragesFromCoverage(coverageToDelete, dbContext);
            RemoveTransactionsFromCoverage(coverageToDelete, dbContext);

            // The policy is marked stale on the same context before the single SaveChangesAsync of
            // all removals.
            coverageToDelete.Policy = await SetCalcResultsAreUpToDateAsync(coverageToDelete.Policy, false, dbContext);
            dbContext.Coverages.Remove(coverageToDelete);
            await dbContext.SaveChangesAsync();

            // If the parent's benefit is no longer applicable to any insured, the parent is
            // deleted through this same method and context. That call also removes any children
            // the parent still has.
            if (parentCoverageToDelete != null  && !await IsCovOptionAvailableForAnyInsured(parentCoverageToDelete))
            {
                await DeleteOptionalBenefit(parentCoverageToDelete.CoverageId, dbContext);
            }

            return coverageToDelete;
        }

        private void RemoveInsuredCoveragesFromCoverage(Coverage coverageEntity, IFendeVanDbContext dbContext)
        {
            if (!coverageEntity.InsuredCoverages.Any()) return;
            // ToList copies the collection, so the loop is not disturbed if a removal changes the
            // navigation collection.
            foreach (var insuredCoverage in coverageEntity.InsuredCoverages.ToList())
            {
                dbContext.InsuredCoverages.Remove(insuredCoverage);
            }
        }

        private void RemoveTransactionsFromCoverage(Coverage coverageEntity, IFendeVanDbContext dbContext)
        {
            if (!coverageEntity.Transactions.Any()) return;
            foreach (var transaction in coverageEntity.Transactions.ToList())
            {
                dbContext.Transactions.Remove(transaction);
            }
        }

        /// <summary>
        /// Asks for applicable products that match the coverage's identifier, limited to its own
        /// product code. Any result means some insured can still take the benefit.
        /// </summary>
        private async Task<bool> IsCovOptionAvailableForAnyInsured(Coverage coverage)
        {
            var optionalBenefits = await _getApplicableOptionalBenefitsHelper.GetAsync(new GetApplicableOptionalBenefitsInformation()
            {
                PolicyId = coverage.PolicyId,
                OptionalBenefitUniqueIdentifier = coverage.CovOptionProductIdentifier(),
                IncludedAvailableProductCodes = new System.Collections.Generic.List<CoverageProductCode> { coverage.ProductCode }
            });
            return optionalBenefits.Any();
        }

        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(
                policy, calcResultsAreUpToDate, dbContext
            );
        }
    }
}
