/*
 * Fetches one insured by ID. The lookup is delegated to the injected insured query helper, and the
 * result is wrapped in a response.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Insureds.Queries.Helpers;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class InsuredQuery : IAsyncRequest<InsuredQueryResponse>
    {
        public int InsuredId { get; set; }
    }

    [Bind]
    public class InsuredQueryHandler : IAsyncRequestHandler<InsuredQuery, InsuredQueryResponse>
    {
        private readonly IInsuredQueryHelper _insuredQueryHelper;

        public InsuredQueryHandler(IInsuredQueryHelper insuredQueryHelper)
        {
            _insuredQueryHelper = insuredQueryHelper;
        }

        public virtual async Task<InsuredQueryResponse> HandleAsync(InsuredQuery query)
        {
            // The helper's result is placed on the response as it comes back; this handler adds no
            // checks of its own.
            var response = new InsuredQueryResponse
            {
                Insured = await _insuredQueryHelper.Get(query.InsuredId)
            };

            return response;
        }
    }
}
