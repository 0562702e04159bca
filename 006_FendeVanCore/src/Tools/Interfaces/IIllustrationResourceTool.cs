/*
 * Extends IResourceTool with product resource managers keyed by string, generation of default
 * names, and resource string lookups by key, product and group.
 */
using FendeVan.Core.Tools.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace FendeVan.Core.Tools.Interfaces
{
    public interface IIllustrationResourceTool : IResourceTool
    {
        Dictionary<string, ResourceManager> ProductResourceManagers();

        string GenerateInsuredFirstName(int insuredIndex, string productCode);

        string GetDefaultCaseName(string productCode = null);

        List<string> GetDefaultCaseNames(string productCode); 

        string GenerateOwnerFirstName(string productCode);

        /// <summary>
        /// args is params and comes after the optional product code and group, so callers passing
        /// format arguments must supply or name those two first.
        /// </summary>
        string GetString(string resourceKey, string productCode = null, string productGroup = null, params object[] args);

        string GetStringByCulture(string resourceKey, CultureInfo culture, string productCode = null, string productGroup = null, params object[] args);
    }
}
