/*
 * Request for eager-loading a single portfolio by id. It has switches for proxy creation and for
 * including the agent, documents and portfolio. It also takes an optional database context, or a
 * schema from which to obtain one.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Persistence.Queries
{
    public class EagerLoadPortfolioEntityQuery : IAsyncRequest<EagerLoadPortfolioEntityQueryResponse>
    {
        public int PortfolioId { get; set; }
        public bool ProxyCreationEnabled { get; set; }
        public bool IncludeAgent { get; set; }
        public bool IncludeDocuments { get; set; }
        public bool IncludePortfolio { get; set; } 
        public SchemaName SourceSchema { get; set; }
        public IFendeVanDbContext SourceDbContext { get; set; }
    }
}
