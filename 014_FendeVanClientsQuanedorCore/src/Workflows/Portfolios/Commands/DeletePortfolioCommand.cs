using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands
{
    /// <summary>
    ///     Supprime une police
    /// </summary>
    public class DeletePortfolioCommand : IAsyncRequest<DeletePortfolioCommandResponse>
    {
        /// <summary>
        /// Gets or sets the Ids of the portfolios to delete.
        /// </summary>
        /// <value>
        /// The portfolio ids.
        /// </value>
        public List<int> PortfolioIds { get; set; }

        /// <summary>
        /// Gets or sets the SignalR connection id.
        /// </summary>
        /// <value>
        /// The connection id.
        /// </value>
        public string ConnectionId { get; set; }

        /// <summary>
        /// Gets or sets the schema from which the portfolio should be removed (Local or Dossier).
        /// </summary>
        /// <value>
        /// The source schema.
        /// </value>
        public SchemaName SourceSchema { get; set; }
    }
}
