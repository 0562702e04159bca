/*
 * A column filter with a settable variable, scenario, fixed flag and string-to-bool ResultsCache,
 * whose IsVisible gives a visibility result for each Policy.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders.DynamicColumnFilters
{
    public interface IDynamicColumnFilter
    {
        string Variable { get; set; }
        string Scenario { get; set; }

        Dictionary<string, bool> ResultsCache { get; set; }

        bool IsFixed { get; set; }
        bool IsVisible(Policy policyEntity);
    }
}
