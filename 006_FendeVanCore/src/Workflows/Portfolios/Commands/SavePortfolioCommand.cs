using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    /// <summary>
    /// Saves a portfolio from SourceSchema to DestinationSchema; the open and Save As commands both
    /// send it.
    /// </summary>
    public class SavePortfolioCommand : IAsyncRequest<SavePortfolioCommandResponse>
    {
        public int AgentId { get; set; }

        public int PortfolioId { get; set; }

        public string CaseName { get; set; }

        /// <summary>
        /// Open sends this as true.
        /// </summary>
        public bool OpeningCase { get; set; }

        public bool ForceSameCaseName { get; set; }

        public SchemaName SourceSchema { get; set; }

        public SchemaName DestinationSchema { get; set; }

        public string ConnectionId { get; set; }

        public bool IsHomeOffice { get; set; }

        /// <summary>
        /// Nullable, so leaving it out can be told apart from an explicit false.
        /// </summary>
        public bool? ValidateCase { get; set; }
    }
}
