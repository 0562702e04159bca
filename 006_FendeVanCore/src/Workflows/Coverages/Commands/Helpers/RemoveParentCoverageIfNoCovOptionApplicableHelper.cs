/*
 * Deletes a policy's top-level optional benefit coverages that no insured can take any longer.
 * Each covOption coverage without a parent is checked by asking the applicable optional benefits
 * helper for benefits matching its product identifier and product code. If none come back, the
 * coverage row is batch deleted straight in the database. The method reports whether anything was
 * deleted, and it works on the caller's context or, when none is passed, on one from the factory.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.CovOptions.Helpers;
using FendeVan.Core.Workflows.CovOptions.Helpers.Information;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    [Bind]
    public class RemoveParentCoverageIfNoCovOptionApplicableHelper : IRemoveParentCoverageIfNoCovOptionApplicableHelper
    {
        private readonly IGetApplicableOptionalBenefitsHelper _getApplicableOptionalBenefitsHelper;
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;

        public RemoveParentCoverageIfNoCovOptionApplicableHelper(IGetApplicableOptionalBenefitsHelper getApplicableOptionalBenefitsHelper,
            IFendeVanDbContextFactory fendeVanDbContextFactory)
        {
            _getApplicableOptionalBenefitsHelper = getApplicableOptionalBenefitsHelper;
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
        }

        [Logging]
        public async Task<bool> RemoveParentCoverageIfNoCovOptionApplicable(int policyId, IFendeVanDbContext inputDbContext = null)
        {
            var dbContext = inputDbContext ?? _fendeVanDbContextFactory.Get();
            var parentCoverageRemoved = false;
            // Parents are option coverages with no ParentCoverageId, so child options are never
            // checked or deleted here.
            var parentCoverageEntityList = await dbContext.Coverages.Where(x => x.PolicyId == policyId && x.CoverageType == CoverageType.CovOption &&
                                                                                x.ParentCoverageId == null).ToListAsync().ConfigureAwait(false);
            if (!parentCoverageEntityList.Any())
            {
                return false;
            }

            foreach (var parentCoverageEntity in parentCoverageEntityList)
            {
                if (await IsCovOptionAvailableForAnyInsured(parentCoverageEntity).ConfigureAwait(false))
                {
                    continue;
                }

                // The flag is only ever set, never cleared, so one deletion is enough to return
                // true: three parents with one no longer applicable return true with that one
                // deleted.
                if (!parentCoverageRemoved)
                {
                    parentCoverageRemoved = true;
                }

                // The delete runs against the database without SaveChanges and removes only that
                // coverage row.
                await dbContext.Coverages.Where(x => x.CoverageId == parentCoverageEntity.CoverageId).DeleteAsync().ConfigureAwait(false);
            }

            return parentCoverageRemoved;
        }


        /// <summary>
        /// True when the helper returns at least one applicable benefit for the coverage's
        /// identifier, restricted to the coverage's own product code.
        /// </summary>
        private async Task<bool> IsCovOptionAvailableForAnyInsured(Models.Coverage coverage)
        {
            var applicableOptionalBenefitResult =
                await
                    _getApplicableOptionalBenefitsHelper.GetAsync(new GetApplicableOptionalBenefitsInformation
                    {
                        PolicyId = coverage.PolicyId,
                        OptionalBenefitUniqueIdentifier = coverage.CovOptionProductIdentifier(),
                        IncludedAvailableProductCodes = new[] { coverage.ProductCode }.ToList()
                    }).ConfigureAwait(false);

            return applicableOptionalBenefitResult.Any();
        }
    }
}
