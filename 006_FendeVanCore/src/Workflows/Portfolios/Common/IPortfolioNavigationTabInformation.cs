namespace FendeVan.Core.Workflows.Portfolios.Common
{
    /// <summary>
    /// State of one navigation tab of a portfolio.
    /// </summary>
    public interface IPortfolioNavigationTabInformation
    {
    }
}
