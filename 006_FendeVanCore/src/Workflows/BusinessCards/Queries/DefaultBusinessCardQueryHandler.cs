/*
 * Returns an agent's default business card. It passes the agent id to
 * IGetDefaultBusinessCardHelper and wraps the result in the same response type that the
 * single-card lookup uses.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.BusinessCards.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.BusinessCards.Queries;
using ShortBus;

namespace FendeVan.Core.Workflows.BusinessCards.Queries
{
    [Bind]
    public class DefaultBusinessCardQueryHandler : IAsyncRequestHandler<DefaultBusinessCardQuery, BusinessCardQueryResponse>
    {
        private readonly IGetDefaultBusinessCardHelper _getDefaultBusinessCardHelper;

        public DefaultBusinessCardQueryHandler(IGetDefaultBusinessCardHelper getDefaultBusinessCardHelper)
        {
            _getDefaultBusinessCardHelper = getDefaultBusinessCardHelper;
        }

        [Logging]
        public virtual async Task<BusinessCardQueryResponse> HandleAsync(DefaultBusinessCardQuery query)
        {
            // Unlike the id-based handler, this one adds no not-found message. Whatever the helper
            // returns, null included, is placed in BusinessCard unchanged.
            var businessCardInformation = await _getDefaultBusinessCardHelper.GetDefaultBusinessCard(query.AgentId);

            var returnValue = new BusinessCardQueryResponse
            {
                BusinessCard = businessCardInformation
            };

            return returnValue;
        }
    }
}
