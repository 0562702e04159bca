using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands
{
    /// <summary>
    ///     Renomme un portfolio
    /// </summary>
    public class RenamePortfolioCommand : IAsyncRequest<RenamePortfolioCommandResponse>
    {
        /// <summary>
        /// Gets or sets the Id of the portfolio to rename.
        /// </summary>
        public int PortfolioId { get; set; }

        /// <summary>
        /// Gets or sets the new name of the portfolio.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the schema where the portfolio is renamed.
        /// </summary>
        public SchemaName SourceSchema { get; set; }
    }
}
