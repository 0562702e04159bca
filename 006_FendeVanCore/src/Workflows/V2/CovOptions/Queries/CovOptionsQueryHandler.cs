/*
 * Answers a CovOptionsQuery by handing the policy id and optional product code to the injected
 * helper, and returns the helper's list inside a new response.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.V2.CovOptions.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.CovOptions.Queries
{
    [Bind]
    public class CovOptionsQueryHandler : IAsyncRequestHandler<CovOptionsQuery, CovOptionsQueryResponse>
    {
        private readonly ICovOptionsQueryHelper _covOptionsQueryHelper;

        public CovOptionsQueryHandler(ICovOptionsQueryHelper covOptionsQueryHelper)
        {
            _covOptionsQueryHelper = covOptionsQueryHelper;
        }

        public async Task<CovOptionsQueryResponse> HandleAsync(CovOptionsQuery query)
        {
            var response = new CovOptionsQueryResponse();

            // A null CoverageProductCode is passed through as is; the helper decides what an
            // absent code means.
            response.CovOptions = await _covOptionsQueryHelper.Get(query.PolicyId, query.CoverageProductCode);

            return response;
        }
    }
}
