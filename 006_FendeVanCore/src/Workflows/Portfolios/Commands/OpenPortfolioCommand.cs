/*
 * Request to open one portfolio for an agent, answered with an OpenPortfolioCommandResponse. It
 * carries a source and a destination schema plus ForceSameCaseName, IsHomeOffice and a
 * ConnectionId.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class OpenPortfolioCommand : IAsyncRequest<OpenPortfolioCommandResponse>
    {
        public int AgentId { get; set; }
        public int PortfolioId { get; set; }
        public bool ForceSameCaseName { get; set; }
        public string ConnectionId { get; set; }
        public bool IsHomeOffice { get; set; }
        public SchemaName SourceSchema { get; set; }
        public SchemaName DestinationSchema { get; set; }
    }
}
