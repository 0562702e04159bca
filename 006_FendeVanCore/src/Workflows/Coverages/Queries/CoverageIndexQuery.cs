/*
 * Returns the position of one coverage by its id, through either an asynchronous or a synchronous
 * handler. Both paths follow the same steps: take a tenant-schema database context from the
 * factory, resolve the index helper from the kernel on each call, pass it the coverage id and
 * context, and wrap the returned integer in the response's Index.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Shared.Infrastructure;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Queries
{
	public class CoverageIndexQuery : IAsyncRequest<CoverageIndexQueryResponse>, IRequest<CoverageIndexQueryResponse>
	{
		public int CoverageId { get; set; }
	}

	public class CoverageIndexQueryResponse : QueryResponse
	{
		public int Index { get; set; }
	}

    [Bind]
    public class CoverageIndexQueryHandler : IAsyncRequestHandler<CoverageIndexQuery, CoverageIndexQueryResponse>, IRequestHandler<CoverageIndexQuery, CoverageIndexQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IFendeVanKernel _fendeVanKernel;

		public CoverageIndexQueryHandler(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel)
		{
			_fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
		}

		[Logging]
		public virtual async Task<CoverageIndexQueryResponse> HandleAsync(CoverageIndexQuery query)
		{
            // The context comes from the factory on each call and is handed to the helper, so the
            // index is computed against the tenant schema.
            var dbContext = _dbContextFactory.Get(SchemaName.Tenant);

            var indexOfCoverageHelper = _fendeVanKernel.Get<IIndexOfCoverageHelper>();

			var indexOfCoverage = await indexOfCoverageHelper.GetCoverageIndexAsync(query.CoverageId, dbContext);
			return new CoverageIndexQueryResponse { Index = indexOfCoverage };
		}

		[Logging]
		public virtual CoverageIndexQueryResponse Handle(CoverageIndexQuery query)
		{
            var dbContext = _dbContextFactory.Get(SchemaName.Tenant);

			// Mirrors HandleAsync but calls the blocking GetCoverageIndex, so callers on the
			// synchronous request interface get the same result.
			var indexOfCoverageHelper = _fendeVanKernel.Get<IIndexOfCoverageHelper>();

            var indexOfCoverage = indexOfCoverageHelper.GetCoverageIndex(query.CoverageId, dbContext);
			return new CoverageIndexQueryResponse { Index = indexOfCoverage };
		}
	}
}
