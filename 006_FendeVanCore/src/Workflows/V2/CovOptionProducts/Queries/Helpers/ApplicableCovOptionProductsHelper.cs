/*
 * Works out which coverage-option products apply to one insured or to the insureds on a policy,
 * returning them either as information records or as a yes/no answer. The per-insured methods load
 * the insured with its coverages and policy, then ask the coverage-option product helper for
 * candidates; the list version also passes them through an optional filter resolved from the
 * kernel. The policy-level methods first find the insureds holding a matching base coverage, then
 * call the per-insured methods and combine the results. Each public method uses the caller's
 * database context or falls back to one from the factory for the current schema.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts;
using FendeVan.Core.Workflows.V2.CovOptionProducts.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.CovOptionProducts.Queries.Helpers
{
    [Bind]

    public class ApplicableCovOptionProductsHelper : IApplicableCovOptionProductsHelper
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICovOptionProductManager _covOptionProductManager;
        private readonly ICovOptionProductHelper _covOptionProductHelper;

        public ApplicableCovOptionProductsHelper(ICurrentInformationService currentInformationService,
                                                   IFendeVanDbContextFactory dbContextFactory,
                                                   IFendeVanKernel fendeVanKernel,
                                                   ICovOptionProductManager covOptionProductManager,
                                                   ICovOptionProductHelper covOptionProductHelper)
        {
            _currentInformationService = currentInformationService;
            _covOptionProductManager = covOptionProductManager;
            _fendeVanKernel = fendeVanKernel;
            _covOptionProductHelper = covOptionProductHelper;

            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Builds one record per candidate product, copying its renewal-year fields and stamping
        /// the policy product code from the current information service rather than from the
        /// product itself.
        /// </summary>
        public async Task<List<CovOptionProductInformation>> GetByInsured(int insuredId, CoverageProductCode? parentCoverageProductCode, IFendeVanDbContext dbContext = null)
        {
            var response = new List<CovOptionProductInformation>();
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.Current);
            // FirstOrDefault leaves insuredEntity null when no insured has this id, and that null
            // is still handed to the optional filter below.
            var insuredEntity = await dbContext.Insureds
                                        .Where(i => i.InsuredId == insuredId)
                                        .Include(i => i.InsuredCoverages.Select(x => x.Coverage))
                                        .Include(i => i.Policy)
                                        .FirstOrDefaultAsync();
            var covOptionProducts = await _covOptionProductHelper
                                              .RetrieveApplicableCovOptionProductsForInsuredAsync(insuredId, parentCoverageProductCode);
            // TryGet returns null when no filter is bound, in which case every candidate from the
            // helper is kept.
            var filterApplicableCovOptionProductsHelper = _fendeVanKernel
                                                                    .TryGet<IFilterApplicableCovOptionProductsHelper>();
            if (null != filterApplicableCovOptionProductsHelper)
            {
                covOptionProducts = await filterApplicableCovOptionProductsHelper
                                                 .FilterForInsuredEntity(insuredEntity, covOptionProducts, dbContext);
            }

            foreach (var covOptionProduct in covOptionProducts)
            {
                response.Add(new CovOptionProductInformation
                {
                    PolicyProductCode = _currentInformationService.GetProductCode(),
                    UniqueIdentifier = covOptionProduct.CovOptionProductIdentifier(),
                    ProductCode = covOptionProduct.ProductCode,
                    ParentCoverageProductCode = parentCoverageProductCode,
                    InitialGuaranteedPremiumPeriod = covOptionProduct.GuarInitRenewYrs,
                    LevelTermPeriod = covOptionProduct.InitialPremRenewYrs
                });
            }

            return response;
        }

        /// <summary>
        /// Returns the merged applicable products of all qualifying insureds; with no qualifying
        /// insured the task list below is empty and an empty list comes back.
        /// </summary>
        public async Task<List<CovOptionProductInformation>> GetByPolicy(int policyId, CoverageProductCode? parentCoverageProductCode,
            IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.Current);
            // An insured qualifies when any of its coverages has type Coverage and, if
            // parentCoverageProductCode has a value, that coverage's product code equals it; a
            // null code accepts every base coverage.
            var insuredIds = await dbContext.Insureds.Where(x => x.PolicyId == policyId && x.InsuredCoverages
                                .Any(ic => ic.Coverage.CoverageType == CoverageType.Coverage
                                && (!parentCoverageProductCode.HasValue || parentCoverageProductCode.Value == ic.Coverage.ProductCode)))
                                .Select(i => i.InsuredId)
                                .ToListAsync();

            // A single insured needs no merging, so its list is returned directly without the
            // duplicate check below.
            if (insuredIds.Count == 1)
            {
                return await GetByInsured(insuredIds[0], parentCoverageProductCode);
            }

            // The per-insured lookups run concurrently, so their lists are gathered in a
            // thread-safe bag; each GetByInsured call here is given no context and falls back to
            // the factory.
            var applicableCovOptionProductsByInsuredList = new System.Collections.Concurrent.ConcurrentBag<List<CovOptionProductInformation>>();
            await Task.WhenAll(insuredIds.Select(async insuredId =>
            {
                var applicableCovOptionProductsByInsured = await GetByInsured(insuredId, parentCoverageProductCode);
                applicableCovOptionProductsByInsuredList.Add(applicableCovOptionProductsByInsured);
            }));
            var applicableCovOptionProducts = new List<CovOptionProductInformation>();
            // ConcurrentBag enumeration order is not defined, so the order of the merged list, and
            // which of two equal records is kept, can differ between runs.
            foreach (var applicableCovOptionProductsByInsured in applicableCovOptionProductsByInsuredList)
            {
                foreach (var applicableCovOptionProduct in applicableCovOptionProductsByInsured)
                {
                    // Records count as equal when policy product code, parent coverage product
                    // code and unique identifier all match; for example, two insureds that each
                    // yield products A and B give a merged list of just A and B.
                    if (!applicableCovOptionProducts.Any(x => x.PolicyProductCode == applicableCovOptionProduct.PolicyProductCode
                                                         && x.ParentCoverageProductCode == applicableCovOptionProduct.ParentCoverageProductCode
                                                         && x.UniqueIdentifier == applicableCovOptionProduct.UniqueIdentifier


                    ))
                    {
                        applicableCovOptionProducts.Add(applicableCovOptionProduct);
                    }

                }
            }
            return applicableCovOptionProducts;

        }


        /// <summary>
        /// Answers whether the helper finds any product matching uniqueIdentifier for this insured;
        /// the optional kernel filter used by GetByInsured is not applied here, so only the
        /// helper's own selection decides.
        /// </summary>
        public async Task<bool> IsApplicableForInsured(int insuredId, string uniqueIdentifier, CoverageProductCode? parentCoverageProductCode,
            IFendeVanDbContext dbContext = null)
        {
            var applicableCovOptionProducts = new List<CovOptionProductInformation>();
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.Current);
            var insuredEntity = await dbContext.Insureds
                                        .Where(i => i.InsuredId == insuredId)
                                        .Include(i => i.InsuredCoverages.Select(x => x.Coverage))
                                        .Include(i => i.Policy)
                                        .FirstOrDefaultAsync();
            var covOptionProducts = await _covOptionProductHelper
                                              .RetrieveApplicableCovOptionProductsForInsuredAsync(insuredId, parentCoverageProductCode, uniqueIdentifier);

            return covOptionProducts.Any();
        }

        /// <summary>
        /// Returns true at the first qualifying insured for which the product applies, and false
        /// when none does or no insured qualifies.
        /// </summary>
        public async Task<bool> IsApplicableForPolicy(int policyId, string uniqueIdentifier, CoverageProductCode? parentCoverageProductCode,
            IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.Current);

            // Selecting from insured coverages rather than from insureds yields one id per
            // matching coverage, so an insured holding two matching coverages appears twice, and
            // the single-insured shortcut below is then skipped.
            var insuredIds = await dbContext.InsuredCoverages.Where(x => x.Coverage.PolicyId == policyId
                              && x.Coverage.CoverageType == CoverageType.Coverage
                              && (!parentCoverageProductCode.HasValue || parentCoverageProductCode.Value == x.Coverage.ProductCode))
                               .Select(i => i.InsuredId)
                               .ToListAsync();

            if (insuredIds.Count == 1)
            {
                return await IsApplicableForInsured(insuredIds[0], uniqueIdentifier, parentCoverageProductCode);
            }

            // Checks run one after another, reuse the caller's context and stop at the first true
            // result.
            foreach (var insuredId in insuredIds)
            {
                var isApplicableForInsured =
                   await IsApplicableForInsured(insuredId, uniqueIdentifier, parentCoverageProductCode, dbContext);
                if (isApplicableForInsured)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
