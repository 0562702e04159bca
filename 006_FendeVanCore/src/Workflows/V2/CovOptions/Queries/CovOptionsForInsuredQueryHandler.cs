/*
 * Answers a CovOptionsForInsuredQuery by handing the insured id and optional parent product code
 * to the injected helper, then returning the helper's list inside a new response.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.V2.CovOptions.Queries.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.CovOptions.Queries
{
    public class CovOptionsForInsuredQueryHandler : IAsyncRequestHandler<CovOptionsForInsuredQuery,
        CovOptionsForInsuredQueryResponse>
    {
        private readonly ICovOptionsForInsuredQueryHelper _covOptionsForInsuredQueryHelper;

        public CovOptionsForInsuredQueryHandler(ICovOptionsForInsuredQueryHelper covOptionsForInsuredQueryHelper)
        {
            _covOptionsForInsuredQueryHelper = covOptionsForInsuredQueryHelper;
        }

        public async Task<CovOptionsForInsuredQueryResponse> HandleAsync(CovOptionsForInsuredQuery query)
        {
            var response = new CovOptionsForInsuredQueryResponse();

            // Both values are forwarded unchanged, including a null product code, so any filtering
            // or empty-result handling is decided by the helper.
            response.CovOptions = await _covOptionsForInsuredQueryHelper.Get(query.InsuredId, query.ParentCoverageProductCode);

            return response;
        }
    }
}
