/*
 * Loads a policy's illustration response for IllustrationResponseQuery by creating a database
 * context from the factory and passing it with the query to the get-response helper. A
 * HelperException is not rethrown: its ExceptionMessage is added to Messages and CalcResponse
 * stays null, so callers must check Messages rather than rely on an exception. Only CalcResponse
 * is filled; the response's other properties keep their defaults.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Queries.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Exceptions;
using ShortBus;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
    [Bind]
    public class IllustrationResponseQueryHandler : IAsyncRequestHandler<IllustrationResponseQuery, IllustrationResponseQueryResponse>, IRequestHandler<IllustrationResponseQuery, IllustrationResponseQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IGetIllustrationResponseHelper _getIllustrationResponseHelper;

        public IllustrationResponseQueryHandler(IFendeVanDbContextFactory dbContextFactory, IGetIllustrationResponseHelper getIllustrationResponseHelper)
        {
            _dbContextFactory = dbContextFactory;
            _getIllustrationResponseHelper = getIllustrationResponseHelper;
        }

        [Logging]
        public async Task<IllustrationResponseQueryResponse> HandleAsync(IllustrationResponseQuery query)
        {
            var queryResponse = new IllustrationResponseQueryResponse();
            var dbContext = _dbContextFactory.Get();

            try
            {
                // If GetAsync throws HelperException the assignment never happens, so CalcResponse
                // remains null.
                queryResponse.CalcResponse = await _getIllustrationResponseHelper.GetAsync(query, dbContext);
            }
            catch (HelperException e)
            {
                queryResponse.Messages.Add(e.ExceptionMessage);
            }

            return queryResponse;
        }

        [Logging]
        public IllustrationResponseQueryResponse Handle(IllustrationResponseQuery query)
        {
            // Same flow as HandleAsync but blocking on Get; any exception type other than
            // HelperException propagates.
            var queryResponse = new IllustrationResponseQueryResponse();
            var dbContext = _dbContextFactory.Get();

            try
            {
                queryResponse.CalcResponse = _getIllustrationResponseHelper.Get(query, dbContext);
            }
            catch (HelperException e)
            {
                queryResponse.Messages.Add(e.ExceptionMessage);
            }

            return queryResponse;
        }
    }
}
