/*
 * Contract that builds DataItemHeader descriptions from calc keys, one at a time or for an array,
 * with or without a scenario. The scenario overloads also take a key separator that defaults to an
 * underscore.
 */
using System.Collections.Generic;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
    public interface ICalcKeysProviderHelper: IScopedDependency
    {
        DataItemHeader GetDataItemHeader(string scenario, string calcKey, bool isPercentage = false, string calcKeySeparator = "_");
        DataItemHeader GetDataItemHeader(string calcKey, bool isPercentage = false);
        /// <summary>
        /// Adds an isFixed flag ahead of isPercentage; both are bool, so positional arguments must
        /// keep this order.
        /// </summary>
        DataItemHeader GetDataItemHeader(string scenario, string calcKey, bool isFixed, bool isPercentage = false, string calcKeySeparator = "_");
        List<DataItemHeader> GetAllDataItemHeaders(string scenario, string[] calcKeys, bool isPercentage = false, string calcKeySeparator = "_");
        List<DataItemHeader> GetAllDataItemHeaders(string[] calcKeys, bool isPercentage = false);
        string[] SingleStringToArray(string value);
        /// <summary>
        /// Turns a string array into an int-to-int map, guided by the given keyword.
        /// </summary>
        Dictionary<int, int> ValueArrayToDictionary(string[] array, string keyword);
    }
}
