/*
 * Answers a CovOptionQuery by passing its coverage id to the injected helper and wrapping the
 * returned coverage option in a new response object.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.V2.CovOptions.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.CovOptions.Queries
{
    [Bind]
    public class CovOptionQueryHandler : IAsyncRequestHandler<CovOptionQuery, CovOptionQueryResponse>
    {
        private readonly ICovOptionQueryHelper _covOptionQueryHelper;

        public CovOptionQueryHandler(ICovOptionQueryHelper covOptionQueryHelper)
        {
            _covOptionQueryHelper = covOptionQueryHelper;
        }
        
        public async Task<CovOptionQueryResponse> HandleAsync(CovOptionQuery query)
        {
            var response = new CovOptionQueryResponse();

            // With the CovOptionQueryHelper shown here, no match yields null, so the response can
            // carry a null CovOption rather than an error.
            response.CovOption = await _covOptionQueryHelper.Get(query.CoverageId);

            return response;
        }
    }
}
