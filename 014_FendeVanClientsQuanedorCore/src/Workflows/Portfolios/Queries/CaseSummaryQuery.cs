/*
 * ShortBus async request for a case summary of one portfolio, optionally limited to a policy,
 * answered with a CaseSummaryQueryResponse.
 */
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries
{
    public class CaseSummaryQuery : IAsyncRequest<CaseSummaryQueryResponse>
    {
        public int PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        public string ConnectionId { get; set; }
    }
}
