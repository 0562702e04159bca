/*
 * Answers an application decision messages query by resolving an optional message helper from the
 * kernel on every call. When a helper is available, its messages for the query's policy are copied
 * into a fresh response. When none resolves, the caller still gets a response object with an empty
 * message list rather than null or an exception.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.ApplicationDecision.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.ApplicationDecision.Queries
{
    [Bind]
    public class ApplicationDecisionMessagesQueryHandler
        : IAsyncRequestHandler<ApplicationDecisionMessagesQuery, ApplicationDecisionMessagesQueryResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public ApplicationDecisionMessagesQueryHandler(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<ApplicationDecisionMessagesQueryResponse> HandleAsync(
            ApplicationDecisionMessagesQuery query)
        {
            var queryResponse = new ApplicationDecisionMessagesQueryResponse();
            // A null result here is expected and handled below, so a missing helper binding leaves
            // the message list empty instead of failing the request.
            var queryHelper = _fendeVanKernel.TryGet<IApplicationDecisionMessagesQueryHelper>();

            if (queryHelper != null)
            {
                var decisionMessages = await queryHelper.GetMessagesAsync(query.PolicyId);
                queryResponse.Messages.AddRange(decisionMessages);
            }

            return queryResponse;
        }
    }
}
