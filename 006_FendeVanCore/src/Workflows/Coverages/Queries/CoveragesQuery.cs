/*
 * Lists every coverage of a policy, each enriched with the same policy-wide details. The handler
 * first loads the coverage information list. It then computes once the values all entries share:
 * the policy's insureds, the deduplicated base coverage products, the count of owned coverages on
 * the policy, whether any is not single-life, and a lookup from coverage id to index. Finally it
 * maps each loaded item and copies those shared values onto it.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Coverages.Mappers;
using FendeVan.Core.Workflows.Coverages.Queries.Helpers;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Queries;
using FendeVan.Core.Workflows.Insureds.Queries.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Shared.Infrastructure;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Queries
{
    public class CoveragesQuery : IAsyncRequest<CoveragesQueryResponse>
    {
        public int PolicyId { get; set; }
        /// <summary>
        /// Defaults to Base when the caller does not set it.
        /// </summary>
        public CoverageProductCode CoverageProductCode { get; set; } = CoverageProductCode.Base;
    }

    public class CoveragesQueryResponse : QueryResponse
    {
        public List<CoverageQueryInformation> Coverages { get; set; }
    }

    [Bind]
    public class CoveragesQueryHandler : IAsyncRequestHandler<CoveragesQuery, CoveragesQueryResponse>
    {
        private readonly ICoveragesQueryHandlerHelper _coveragesQueryHandlerHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICoverageProductManager _coverageProductManager;
        private readonly IInsuredsQueryHelper _insuredsQueryHelper;
        private readonly ICoveragesMapper _coveragesMapper;

        public CoveragesQueryHandler(ICoveragesQueryHandlerHelper coveragesQueryHandlerHelper,
            IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel,
            ICoverageProductManager coverageProductManager, IInsuredsQueryHelper insuredsQueryHelper, ICoveragesMapper coveragesMapper)
        {
            _coveragesQueryHandlerHelper = coveragesQueryHandlerHelper;
            _fendeVanKernel = fendeVanKernel;
            _coverageProductManager = coverageProductManager;
            _insuredsQueryHelper = insuredsQueryHelper;
            _dbContextFactory = dbContextFactory;
            _coveragesMapper = coveragesMapper;
        }

        [Logging]
        public virtual async Task<CoveragesQueryResponse> HandleAsync(CoveragesQuery query)
        {
            // Coverages starts as an empty list, so a policy with no loaded coverages returns an
            // empty list rather than null.
            var queryResponse = new CoveragesQueryResponse{Coverages = new List<CoverageQueryInformation>()};
            var dbContext = _dbContextFactory.Get(SchemaName.Tenant);

            var coverageInformationList = await _coveragesQueryHandlerHelper.Get(query.PolicyId, dbContext, true);

            var policyCoveragesQuery = dbContext.Coverages.FilterByIsOwner()
                .Where(c => c.CoverageType == CoverageType.Coverage && c.PolicyId == query.PolicyId);

            var insuredInformationList =
                await _insuredsQueryHelper.Get(new InsuredsQuery() { PolicyId = query.PolicyId });
            // Duplicates by CoverageProductIdentifier are dropped, keeping the first of each:
            // identifiers A, A, B give two entries.
            var coverageProductsList = _coverageProductManager
                .AllAvailableCoverageProductInfos(CoverageProductCode.Base).GroupBy(x => x.CoverageProductIdentifier)
                .Select(x => x.First()).ToList();

            // The count and the existence check run as two separate database queries over the same
            // filtered set. For a policy with no owned coverages they give 0 and false.
            var totalCoveragesCount = await policyCoveragesQuery.CountAsync();

            var hasJointCoverage = await policyCoveragesQuery.AnyAsync(c => c.CoverageLivesType != CoverageLivesType.Single);

            // Indexes for the whole policy are fetched in one call instead of one call per
            // coverage, then read by CoverageId inside the loop.
            var indexOfCoverages =
                await _fendeVanKernel.Get<IIndexOfCoverageHelper>().GetCoveragesIndexAsync(query.PolicyId, dbContext);
            foreach (var coverageInformation in coverageInformationList)
            {
                var coverage = _coveragesMapper.MapToCoverageQueryInformation(coverageInformation);
                var indexOfCoverage = indexOfCoverages[coverageInformation.CoverageId];
                coverage.Index = indexOfCoverage;
                // The same insureds result and the same product list instance are assigned to
                // every coverage, so changing one entry's CoverageProducts list changes it for all
                // of them.
                coverage.Insureds = insuredInformationList;
                coverage.CoverageProducts = coverageProductsList;
                coverage.TotalCoverages = totalCoveragesCount;
                coverage.CaseHasJointCoverage = hasJointCoverage;

                queryResponse.Coverages.Add(coverage);
            }

            return queryResponse;
        }
    }
}
