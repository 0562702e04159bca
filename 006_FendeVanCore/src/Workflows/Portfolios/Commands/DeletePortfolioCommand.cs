/*
 * Request to delete one or more portfolios. In the handler, ForceDelete skips the case-authority
 * check, and SourceSchema chooses between archive-only deletion and snapshot-plus-default
 * deletion.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class DeletePortfolioCommand : IAsyncRequest<DeletePortfolioCommandResponse>
    {
        public List<int> PortfolioIds { get; set; }
        public string ConnectionId { get; set; }
        public SchemaName SourceSchema { get; set; }
        public bool ForceDelete { get; set; }
        
    }
}
