/*
 * Declares a parameterless source of a default portfolio name string.
 */
namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    public interface IPortfolioNameHelper
    {
        string GetDefaultName();
    }
}
