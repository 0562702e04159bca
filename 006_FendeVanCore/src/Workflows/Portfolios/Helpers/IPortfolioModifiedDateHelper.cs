using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    /// <summary>
    /// Set the modified date for a portfolio, in its own database context
    /// </summary>
    public interface IPortfolioModifiedDateHelper
    {
        /// <summary>
        /// Sets the portfolio's modified date to now (UTC).
        /// </summary>
        void UpdateModifiedDate(int portfolioId);

        /// <summary>
        /// Asynchronous form of UpdateModifiedDate.
        /// </summary>
        Task UpdateModifiedDateAsync(int portfolioId);
    }
}
