/*
 * Answers IllustrationResponseExistsQuery by passing the query itself, as
 * IllustrationResponseInformation, to the exists helper and wrapping the resulting bool in a
 * response. The sync and async handlers differ only in which helper method they call.
 */
using FendeVan.Core.Workflows.Illustration.Queries.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
    [Bind]
    public class IllustrationResponseExistsQueryHandler : IAsyncRequestHandler<IllustrationResponseExistsQuery, IllustrationResponseExistsQueryResponse>, IRequestHandler<IllustrationResponseExistsQuery, IllustrationResponseExistsQueryResponse>
    {
        private readonly IIllustrationResponseExistsHelper _illustrationResponseExistsHelper;

        public IllustrationResponseExistsQueryHandler(IIllustrationResponseExistsHelper illustrationResponseExistsHelper)
        {
            _illustrationResponseExistsHelper = illustrationResponseExistsHelper;
        }

        /// <summary>
        /// Awaits ExistsAsync and sets only IllustrationResponseExists; nothing is caught here, so
        /// helper exceptions are not turned into messages.
        /// </summary>
        [Logging]
        public async Task<IllustrationResponseExistsQueryResponse> HandleAsync(IllustrationResponseExistsQuery query)
        {
            var response = new IllustrationResponseExistsQueryResponse
            {
                IllustrationResponseExists = await _illustrationResponseExistsHelper.ExistsAsync(query)
            };

            return response;
        }

        /// <summary>
        /// Blocking counterpart that calls Exists on the same helper.
        /// </summary>
        [Logging]
        public IllustrationResponseExistsQueryResponse Handle(IllustrationResponseExistsQuery query)
        {
            var response = new IllustrationResponseExistsQueryResponse
            {
                IllustrationResponseExists = _illustrationResponseExistsHelper.Exists(query)
            };

            return response;
        }
    }

}
