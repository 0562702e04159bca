/*
 * Builds the full detail view of one coverage. HandleAsync loads the coverage through the query
 * helper, computes its index and maps it. Only if the mapping produced a value does it attach the
 * policy's insureds, the deduplicated list of base coverage products, the count of owned coverages
 * on the policy, and whether any of them is not single-life. The policy-coverage query is declared
 * first but depends on the mapped coverage, so the order of these steps matters.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Coverages.Mappers;
using FendeVan.Core.Workflows.Coverages.Queries.Helpers;
using FendeVan.Core.Workflows.Insureds.Queries;
using FendeVan.Core.Workflows.Insureds.Queries.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Shared.Infrastructure;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Queries
{
    [Bind]
    public class CoverageQueryHandler : IAsyncRequestHandler<CoverageQuery, CoverageQueryResponse>
    {
        private readonly ICoverageQueryHandlerHelper _coverageQueryHandlerHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICoverageProductManager _coverageProductManager;
        private readonly IInsuredsQueryHelper _insuredsQueryHelper;
        private readonly ICoveragesMapper _coveragesMapper;

        public CoverageQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            ICoverageQueryHandlerHelper coverageQueryHandlerHelper, IFendeVanKernel fendeVanKernel,
            ICoverageProductManager coverageProductManager, IInsuredsQueryHelper insuredsQueryHelper, ICoveragesMapper coveragesMapper)
        {
            _coverageQueryHandlerHelper = coverageQueryHandlerHelper;
            _fendeVanKernel = fendeVanKernel;
            _coverageProductManager = coverageProductManager;
            _insuredsQueryHelper = insuredsQueryHelper;
            _dbContextFactory = dbContextFactory;
            _coveragesMapper = coveragesMapper;
        }

        [Logging]
        public virtual async Task<CoverageQueryResponse> HandleAsync(CoverageQuery query)
        {
            var queryResponse = new CoverageQueryResponse();
            var dbContext = _dbContextFactory.Get(SchemaName.Tenant);

            // This query is only composed here. Its lambda reads queryResponse.Coverage when the
            // query executes, not now, and Coverage is still null at this point. It must only run
            // inside the null check below, after Coverage has been assigned.
            var policyCoveragesQuery = dbContext.Coverages.FilterByIsOwner()
                .Where(c => c.CoverageType == CoverageType.Coverage && c.PolicyId == queryResponse.Coverage.PolicyId);

            var coverageInformation = await _coverageQueryHandlerHelper.Get(query.CoverageId, dbContext, true);

            var indexOfCoverage = await _fendeVanKernel.Get<IIndexOfCoverageHelper>().GetCoverageIndexAsync(query.CoverageId, dbContext);


            // Mapping can return null, which the following check treats as nothing to enrich, so
            // the response goes back with no coverage.
            queryResponse.Coverage = _coveragesMapper.MapToCoverageQueryInformation(coverageInformation);

            if (queryResponse.Coverage != null)
            {
                queryResponse.Coverage.Index = indexOfCoverage;

                queryResponse.Coverage.Insureds =
                    await _insuredsQueryHelper.Get(new InsuredsQuery() { PolicyId = queryResponse.Coverage.PolicyId });
                // Grouping by CoverageProductIdentifier and taking the first of each group drops
                // duplicates while keeping the first occurrence: identifiers A, A, B yield the
                // first A and B.
                queryResponse.Coverage.CoverageProducts = _coverageProductManager
                    .AllAvailableCoverageProductInfos(CoverageProductCode.Base).GroupBy(x => x.CoverageProductIdentifier)
                    .Select(x => x.First()).ToList();
                queryResponse.Coverage.TotalCoverages = await policyCoveragesQuery.CountAsync();
                // True when at least one owned coverage on the policy has a lives type other than
                // Single. A policy with no such coverages gives false here and a TotalCoverages of
                // 0.
                queryResponse.Coverage.CaseHasJointCoverage = await policyCoveragesQuery.AnyAsync(c => c.CoverageLivesType != CoverageLivesType.Single);
            }

            return queryResponse;
        }
    }
}
