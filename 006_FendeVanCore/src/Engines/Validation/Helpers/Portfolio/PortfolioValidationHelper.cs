/*
 * Returns true when the portfolio's name has non-whitespace text, and false when it is null, empty
 * or blank. A null portfolio throws.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Validation.Helpers.Portfolio
{
    [Bind]
    public class PortfolioValidationHelper : IPortfolioValidationHelper
    {
        public bool IsPortfolioNameEmpty(Models.Portfolio portfolioEntity)
        {
            return !string.IsNullOrWhiteSpace(portfolioEntity.Name);
        }
    }
}
