using System.Collections.Generic;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Statistics.Helpers
{
    /// <summary>
    /// An agent's first statistics filter (every product and role, the last month) and the products
    /// the statistics are kept for, by display name.
    /// </summary>
    [Bind]
    public class StatisticsFilterHelper : IStatisticsFilterHelper
    {
        private readonly IProductCodeHelper _productCodeHelper;
        private readonly IResourceTool _resourceTool;
        private readonly IStatisticsDateHelper _statisticsDateHelper;
        private readonly IDateTimeHelper _dateTimeHelper;

        public StatisticsFilterHelper(IProductCodeHelper productCodeHelper, IResourceTool resourceTool, IStatisticsDateHelper statisticsDateHelper, IDateTimeHelper dateTimeHelper)
        {
            _productCodeHelper = productCodeHelper;
            _resourceTool = resourceTool;
            _statisticsDateHelper = statisticsDateHelper;
            _dateTimeHelper = dateTimeHelper;
        }

        /// <summary>
        /// Quick filter 0 (the last month, as StatisticsFilterQuery shows it): from the first to the
        /// last day of the previous month, every product and role.
        /// </summary>
        public StatisticsFilter CreateStatisticsFilter(int agentId)
        {
            var now = _dateTimeHelper.GetNow();
            return new StatisticsFilter
            {
                AgentId = agentId,
                Product = _resourceTool.GetString("All"),
                Role = _resourceTool.GetString("All"),
                DateQuickFilter = 0,
                DateFrom = _statisticsDateHelper.GetDateFromQuickFilter(0),
                DateTo = new System.DateTime(now.Year, now.Month, 1).AddSeconds(-1),
                ExcludeAnonymousUsers = false
            };
        }

        /// <summary>
        /// Display name to product code, as the graphs read them (the reverse of the product code
        /// helper's list).
        /// </summary>
        public Dictionary<string, string> GetAvailableProducts()
        {
            var products = new Dictionary<string, string>();
            foreach (var productCode in _productCodeHelper.GetProductCodes())
            {
                products[productCode.Value] = productCode.Key;
            }
            return products;
        }

        /// <summary>
        /// No item, "*" or the "All" entry the filter lists first.
        /// </summary>
        public bool IsAll(string item)
        {
            return string.IsNullOrEmpty(item) || item == "*" || item == _resourceTool.GetString("All");
        }
    }
}
