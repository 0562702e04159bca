/*
 * Request to clear a portfolio's dependent rows. A supplied SourceDbContext is used as is;
 * otherwise the handler opens a context for SourceSchema.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class DeletePortfolioRelatedEntitesCommand : IAsyncRequest<DeletePortfolioRelatedEntitesCommandResponse>
    {
        public int PortfolioId { get; set; }
        public SchemaName SourceSchema { get; set; }
        public IFendeVanDbContext SourceDbContext { get; set; }
    }
}
