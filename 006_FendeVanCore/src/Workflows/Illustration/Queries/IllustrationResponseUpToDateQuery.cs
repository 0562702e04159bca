/*
 * Checks, asynchronously only, whether a policy's stored illustration response is current. The
 * query carries IllustrationResponseInformation, and the handler passes it to the up-to-date
 * helper's UpToDateAsync and wraps the bool in a response.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Illustration.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
    public class IllustrationResponseUpToDateQuery : IllustrationResponseInformation, IAsyncRequest<IllustrationResponseUpToDateQueryResponse>
    {
    }

    [Bind]
    public class IllustrationResponseUpToDateQueryHandler : IAsyncRequestHandler<IllustrationResponseUpToDateQuery, IllustrationResponseUpToDateQueryResponse>
    {
        private readonly IIllustrationResponseUpToDateHelper _illustrationResponseUpToDateHelper;

        public IllustrationResponseUpToDateQueryHandler(IIllustrationResponseUpToDateHelper illustrationResponseUpToDateHelper)
        {
            _illustrationResponseUpToDateHelper = illustrationResponseUpToDateHelper;
        }

        /// <summary>
        /// No context is passed, so the helper takes a fresh one from its factory. A true result
        /// requires both the policy's calc-results flag and a stored response at a sufficient
        /// level.
        /// </summary>
        public async Task<IllustrationResponseUpToDateQueryResponse> HandleAsync(IllustrationResponseUpToDateQuery query)
        {
            var response = new IllustrationResponseUpToDateQueryResponse
            {
                IllustrationResponseUpToDate = await _illustrationResponseUpToDateHelper.UpToDateAsync(query)
            };

            return response;
        }
    }
}
