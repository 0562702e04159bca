/*
 * Returns the default portfolio name by looking up the DefaultPortfolioName key through the
 * resource tool, so the text comes from resources rather than from code.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Tools.Interfaces;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    [Bind]
    public class PortfolioNameHelper : IPortfolioNameHelper
    {
        private readonly IResourceTool _resourceTool;

        public PortfolioNameHelper(IResourceTool resourceTool)
        {
            _resourceTool = resourceTool;
        }

        public string GetDefaultName()
        {
            return _resourceTool.GetString("DefaultPortfolioName");
        }
    }
}
