/*
 * Loads a coverage by id from the Common schema and returns its id, product code and one-based
 * index. The async and synchronous handlers run the same steps, so the mediator can answer either
 * kind of request. If no coverage matches, the handler raises an exception and returns no
 * response.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.Coverages.Queries
{
    /// <summary>
    /// Implements both handler interfaces, so Request and RequestAsync on the mediator reach the
    /// same logic.
    /// </summary>
    public class CoverageMinimalQueryHandler : IAsyncRequestHandler<CoverageMinimalQuery,
        CoverageMinimalQueryResponse>, IRequestHandler<CoverageMinimalQuery, CoverageMinimalQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public CoverageMinimalQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CoverageMinimalQueryResponse> HandleAsync(CoverageMinimalQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            var coverage =
                await dbContext.Coverages.FirstOrDefaultAsync(c => c.CoverageId == query.CoverageId);

            // IndexOfCoverage is called before the null check. A null index becomes 0.
            var indexOfCoverage = coverage.IndexOfCoverage() ?? 0;

            if (coverage != null)
            {
                return new CoverageMinimalQueryResponse
                {
                    Coverage = new CoverageMinimalInformation
                    {
                        CoverageId = coverage.CoverageId,
                        Index = indexOfCoverage + 1,
                        ProductCode = coverage.ProductCode
                    },
                };
            }

            throw new Exception("Error reading coverage");
        }

        [Logging]
        public virtual CoverageMinimalQueryResponse Handle(CoverageMinimalQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            var coverage =
                dbContext.Coverages.FirstOrDefault(c => c.CoverageId == query.CoverageId);

            // Same steps as HandleAsync, using the blocking FirstOrDefault.
            var indexOfCoverage = coverage.IndexOfCoverage() ?? 0;

            if (coverage != null)
            {
                return new CoverageMinimalQueryResponse
                {
                    Coverage = new CoverageMinimalInformation
                    {
                        CoverageId = coverage.CoverageId,
                        Index = indexOfCoverage + 1,
                        ProductCode = coverage.ProductCode
                    },
                };
            }

            throw new Exception("Error reading coverage");
        }
    }

    public class CoverageMinimalQueryResponse : QueryResponse
    {
        public CoverageMinimalInformation Coverage { get; set; }
    }

    /// <summary>
    /// Implements both request interfaces, so callers can send it synchronously or asynchronously.
    /// </summary>
    public class CoverageMinimalQuery : IAsyncRequest<CoverageMinimalQueryResponse>, IRequest<CoverageMinimalQueryResponse>
    {
        public int CoverageId { get; set; }
    }
}
