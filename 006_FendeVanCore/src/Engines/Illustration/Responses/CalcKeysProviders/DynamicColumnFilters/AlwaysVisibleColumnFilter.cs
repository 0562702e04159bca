/*
 * Column filter that reports its variable, and optional scenario, as visible for every policy,
 * whatever the policy holds.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders.DynamicColumnFilters
{
    public class AlwaysVisibleColumnFilter : BaseDynamicColumnFilter
    {
        public AlwaysVisibleColumnFilter(string variable, string scenario = null)
        {
            Variable = variable;
            Scenario = scenario;
        }

        public override bool IsVisible(Policy policyEntity)
        {
            return true;
        }
    }
}
