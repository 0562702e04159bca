/*
 * Async ShortBus request carrying an agent id and language code, answered with a
 * BusinessCardQueryResponse.
 */
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.BusinessCards
{
    public class DefaultBusinessCardQuery : IAsyncRequest<BusinessCardQueryResponse>
    {
        public int AgentId { get; set; }
        public string CodeLangue { get; set; }
    }
}
