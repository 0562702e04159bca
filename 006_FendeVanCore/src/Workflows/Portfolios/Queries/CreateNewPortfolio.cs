/*
 * Defines a ShortBus async query that carries an agent name, the handler bound for it, and the
 * response type it returns.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    public class CreateNewPortfolioQuery : IAsyncRequest<CreateNewPortfolioQueryResponse>
    {
        public string AgentName { get; set; }
    }

    [Bind]
    public class CreateNewPortfolioQueryHandler : IAsyncRequestHandler<CreateNewPortfolioQuery, CreateNewPortfolioQueryResponse>
    {
        /// <summary>
        /// The Logging attribute is picked up by an interceptor. The method is virtual because
        /// proxy-based interception can only wrap virtual members.
        /// </summary>
        [Logging]
        public virtual async Task<CreateNewPortfolioQueryResponse> HandleAsync(CreateNewPortfolioQuery request)
        {
            // The response holds only the state set by the QueryResponse base constructor.
            var response = new CreateNewPortfolioQueryResponse();
            return response;
        }
    }

    public class CreateNewPortfolioQueryResponse : QueryResponse
    {
        public CreateNewPortfolioQueryResponse()
            : base()
        {
        }
    }
}
