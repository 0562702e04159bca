/*
 * Groups child column filters under one name and makes the composite visible only when every child
 * is visible. The answer is stored in a results cache keyed by that name, which the caller
 * supplies and may share.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders.DynamicColumnFilters
{
    public class DynamicCompositeColumnFilter : BaseDynamicColumnFilter
    {
        private readonly List<IDynamicColumnFilter> _dynamicColumns = new List<IDynamicColumnFilter>();
        private readonly string _compositeName;

        public DynamicCompositeColumnFilter(Dictionary<string, bool> resultsCache, string compositeName, string variable, string scenario  = null)
        {
            ResultsCache = resultsCache;
            _compositeName = compositeName;
            Variable = variable;
            Scenario = scenario;
        }

        public void AddDynamicColumnFilter(IDynamicColumnFilter dynamicColumnFilter)
        {
            _dynamicColumns.Add(dynamicColumnFilter);
        }

        public override bool IsVisible(Policy policyEntity)
        {
            // Once a name is cached, later calls return that stored answer for any policy passed
            // in, without asking the children again.
            if (ResultsCache.ContainsKey(_compositeName))
            {
                return ResultsCache[_compositeName];
            }
            // All stops at the first hidden child and gives true when no child was added.
            var isVisible = _dynamicColumns.All(dc => dc.IsVisible(policyEntity));
            ResultsCache.Add(_compositeName, isVisible);
            return isVisible;
        }
    }
}
