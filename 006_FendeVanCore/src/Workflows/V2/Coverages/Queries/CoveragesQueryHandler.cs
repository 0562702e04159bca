/*
 * Builds the coverage list for one policy. Four lookups are started without awaiting so they can
 * overlap: coverage details with amounts, the policy's insureds, the coverage products available
 * to the current policy product, and a coverage index map. Once all are done, each coverage is
 * mapped and given its index plus the same insureds, deduplicated products, coverage count and
 * joint flag.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Coverages.Mappers;
using FendeVan.Core.Workflows.V2.Coverages.Queries.Common;
using FendeVan.Core.Workflows.V2.Coverages.Queries.Helpers;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Common;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Core.Workflows.Insureds.Queries.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Common;

namespace FendeVan.Core.Workflows.V2.Coverages.Queries
{
    [Bind]
    public class CoveragesQueryHandler : IAsyncRequestHandler<CoveragesQuery, Workflows.Coverages.Queries.CoveragesQueryResponse>
    {
        private readonly ICoverageInformationQueryHelper _coverageInformationQueryHelper;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Used to resolve the index helper at call time in HandleAsync instead of through the
        /// constructor.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly INewCoverageProductHelper _coverageProductHelper;
        private readonly IInsuredsQueryHelper _insuredsQueryHelper;
        private readonly ICoveragesMapper _coveragesMapper;

        public CoveragesQueryHandler(
            ICoverageInformationQueryHelper coverageInformationQueryHelper,
            ICurrentInformationService currentInformationService,
            IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel,
            INewCoverageProductHelper coverageProductHelper,
            IInsuredsQueryHelper insuredsQueryHelper,
            ICoveragesMapper coveragesMapper)
        {
            _coverageInformationQueryHelper = coverageInformationQueryHelper;
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
            _coverageProductHelper = coverageProductHelper;
            _insuredsQueryHelper = insuredsQueryHelper;
            _dbContextFactory = dbContextFactory;
            _coveragesMapper = coveragesMapper;
        }

        public async Task<Workflows.Coverages.Queries.CoveragesQueryResponse> HandleAsync(CoveragesQuery query)
        {
            // Starting with an empty list means a policy with no coverages returns an empty list,
            // never null.
            var response = new Workflows.Coverages.Queries.CoveragesQueryResponse
            {
                Coverages = new List<Workflows.Coverages.Common.CoverageQueryInformation>()
            };

            var dbContext = _dbContextFactory.Get();
            
            // The current policy product is passed to the coverage product lookup below.
            var policyProduct = _currentInformationService.GetPolicyProduct();
            var indexOfCoverageHelper = _fendeVanKernel.Get<IIndexOfCoverageHelper>();

            // PopulateCoverageAmount asks the helper to include coverage amounts in the details it
            // returns.
            var coveragesTask = _coverageInformationQueryHelper.GetAsync(new CoverageInformationQueryRequest
            {
                PolicyId = query.PolicyId,
                CoverageProductCode = query.CoverageProductCode,
                PopulateCoverageAmount = true
            });

            var insuredsTask = _insuredsQueryHelper.Get(new Workflows.Insureds.Queries.InsuredsQuery
            {
                PolicyId = query.PolicyId
            });

            var coverageProductsTask = _coverageProductHelper.GetAllAvailableCoverageProductsAsync<CoverageProductInfo>(new CoverageProductRequest
            {
                CoverageProductCode = query.CoverageProductCode,
                PolicyProduct = policyProduct
            });

            var coverageIndexesTask = indexOfCoverageHelper.GetCoveragesIndexAsync(query.PolicyId);

            await dbContext.Coverages.FilterByIsOwner()
                .Where(x => x.CoverageType == CoverageType.Coverage && x.PolicyId == query.PolicyId)
                .Select(x => new
                {
                    x.CoverageId,
                    x.CoverageLivesType
                })
                .ToListAsync();

            // If any of the tasks faults, this await throws and no partial response is returned.
            await Task.WhenAll(coveragesTask, insuredsTask, coverageProductsTask, coverageIndexesTask , coveragesTask);

            // Every mapped coverage gets this same total; three coverages give a TotalCoverages of
            // 3 on each.
            var totalCoverages = coveragesTask.Result.Count();
            // True when any coverage is not Single; for example, one Single and one joint coverage
            // set the flag on all items, including the Single one.
            var caseHasJointCoverage = coveragesTask.Result.Any(x => x.CoverageLivesType != CoverageLivesType.Single);
            // Keeps the first product for each identifier, in order of first appearance; products
            // A1, A2, B with identifiers A, A, B become A1, B.
            var availableProducts = coverageProductsTask.Result.GroupBy(grp => grp.CoverageProductIdentifier).Select(x => x.First()).ToList();

            foreach (var coverage in coveragesTask.Result)
            {
                var mappedResult = _coveragesMapper.MapToCoverageQueryInformation(coverage);

                // Each coverage id returned by the coverage helper must have an entry in the index
                // result for this lookup to succeed.
                var index = coverageIndexesTask.Result[coverage.CoverageId];

                mappedResult.Index = index;
                mappedResult.Insureds = insuredsTask.Result;
                mappedResult.CoverageProducts = availableProducts;
                mappedResult.TotalCoverages = totalCoverages;
                mappedResult.CaseHasJointCoverage = caseHasJointCoverage;

                // Items are added in the order the coverage helper returned them.
                response.Coverages.Add(mappedResult);
            }

            return response;
        }
    }
}
