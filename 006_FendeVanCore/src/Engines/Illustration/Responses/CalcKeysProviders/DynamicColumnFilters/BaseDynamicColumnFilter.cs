/*
 * Base for dynamic column filters: holds the variable, scenario, fixed flag and results cache, and
 * treats every column as visible unless a subclass overrides IsVisible.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders.DynamicColumnFilters
{
    public class BaseDynamicColumnFilter : IDynamicColumnFilter
    {
        public string Variable { get; set; }
        public string Scenario { get; set; }
        public bool IsFixed { get; set; }
        public Dictionary<string, bool> ResultsCache { get; set; }

        public virtual bool IsVisible(Policy policyEntity)
        {
            return true;
        }
    }
}
