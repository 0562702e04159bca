// ReSharper disable once CheckNamespace

namespace FendeVan.Core.Workflows.Tools.Queries
{
    /// <summary>
    /// Holds the id of the dedicated calc tool portfolio.
    /// </summary>
    public class CalcToolQueryResponse
    {
        /// <summary>
        /// Gets/Sets property that hold the PortfolioID fo the calcTool
        /// </summary>
        public int PortfolioId { get; set; }
    }
}
