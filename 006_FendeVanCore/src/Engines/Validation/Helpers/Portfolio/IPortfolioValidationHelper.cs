using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Validation.Helpers.Portfolio
{
    /// <summary>
    /// Despite the comment, the method returns true when the portfolio name is empty.
    /// </summary>
    public interface IPortfolioValidationHelper
    {
        /// <summary>
        /// Checks if portfolio name it is not empty
        /// </summary>
        /// <param name="portfolioEntity">Portfolio name</param>
        bool IsPortfolioNameEmpty(Models.Portfolio portfolioEntity);
    }
}
