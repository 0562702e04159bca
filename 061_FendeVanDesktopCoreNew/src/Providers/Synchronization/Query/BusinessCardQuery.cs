/*
 * Looks up the business card of one agent: the handler opens an application-schema context from
 * the factory, takes the first card whose AgentId matches, and returns it wrapped in the response.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using ShortBus;

namespace  FendeVan.Desktop.CoreNew.Providers.Synchronization.Query
{

    public class BusinessCardQuery : IAsyncRequest<BusinessCardQueryResponse>
    {
        public int AgentId { get; set; }
    }

    public class BusinessCardQueryHandler : IAsyncRequestHandler<BusinessCardQuery, BusinessCardQueryResponse>
    {

        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public BusinessCardQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<BusinessCardQueryResponse> HandleAsync(BusinessCardQuery request)
        {
            using (var contexteDB = _dbContextFactory.Get(SchemaName.Application))
            {
                // Yields a null BusinessCard when the agent has none; if several cards match,
                // which one is returned is not fixed, since no ordering is applied.
                var businessCard = await contexteDB.BusinessCards.FirstOrDefaultAsync(x => x.AgentId == request.AgentId);
                return new BusinessCardQueryResponse {BusinessCard = businessCard};
            }

        }

    }

    public class BusinessCardQueryResponse
    {
        public BusinessCard BusinessCard { get; set; }
    }
}
