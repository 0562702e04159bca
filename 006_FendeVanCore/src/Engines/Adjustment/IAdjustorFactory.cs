/*
 * Contract for getting adjustors by rule-set names, optionally prefixed with an override entity
 * name and narrowed by product group and product code.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Adjustment
{
    public interface IAdjustorFactory
    {
        IEnumerable<IAdjustor<T>> GetAdjustors<T>(string[] ruleSets);
        /// <summary>
        /// Each binding name is the override name, an underscore, then the rule set.
        /// </summary>
        IEnumerable<IAdjustor<T>> GetAdjustorsWithOverrideEntityName<T>(string overrideEntityName, string[] ruleSets);

        IEnumerable<IAdjustor<T>> GetAdjustors<T>(string[] ruleSets, PolicyProductGroupCode? policyProductGroupCode, string policyProductCode = null);
        IEnumerable<IAdjustor<T>> GetAdjustorsWithOverrideEntityName<T>(string overrideEntityName, string[] ruleSets, PolicyProductGroupCode? policyProductGroupCode, string policyProductCode = null);
    }
}
