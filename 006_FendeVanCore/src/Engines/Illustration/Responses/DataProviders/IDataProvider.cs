/*
 * Declares the old contract for reading a policy's calculation results. It covers whole result
 * sets, single values, per-index or per-age value maps, array contents and calc flags. Most reads
 * come as sync and async pairs, and as overloads with and without a scenario name, so an
 * implementer must keep each pair returning the same data.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders
{
    /// <summary>
    /// The second argument false means references to this interface only produce a warning and
    /// still build.
    /// </summary>
    [System.Obsolete("Not in use anymore. Use the BaseDataProvider", false)]
    public interface IDataProvider
    {
        // Get the contents for all calc variables
        Task<List<DataItem>> GetAllValues(Policy policyEntity, bool isCompare = false);
        /// <summary>
        /// Same as the call above, limited to the named scenario.
        /// </summary>
        Task<List<DataItem>> GetAllValues(Policy policyEntity, string scenario, bool isCompare = false);
        Task<DataItem> GetScalarValue(int policyId, string calcKey, EntityType entityType = EntityType.None);
        DataItem GetScalarValueSync(int policyId, string calcKey, EntityType entityType = EntityType.None);
        /// <summary>
        /// Keys are double and values are object, so callers cast each value themselves.
        /// </summary>
        Dictionary<double, object> GetArrayContentsForEntity(int policyId, string calcKey);
        Task<Dictionary<double, object>> GetArrayContentsForEntityAsync(int policyId, string calcKey);
        DataItem GetValue(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None);
        /// <summary>
        /// Here scenario follows calcKey, while in the scenario GetValueAsync it comes before
        /// calcKey; both are strings, so a swapped call still compiles.
        /// </summary>
        DataItem GetValue(int policyId, string calcKey, string scenario, int entityid = 0, EntityType entityType = EntityType.None);
        Task<DataItem> GetValueAsync(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None);
        Task<DataItem> GetValueAsync(int policyId, string scenario, string calcKey, int entityid = 0, EntityType entityType = EntityType.None);
        /// <summary>
        /// Returns one nullable decimal per requested calc key, keyed by that key and read at
        /// position itemAtIndex.
        /// </summary>
        Dictionary<string, decimal?> GetValues(int policyId, int itemAtIndex, string[] calcKeys);
        Dictionary<string, decimal?> GetValues(int policyId, string scenario, int itemAtIndex, string[] calcKeys);
        /// <summary>
        /// Same shape as GetValues, but the position is chosen by age instead of by index.
        /// </summary>
        Dictionary<string, decimal?> GetValuesForAge(int policyId, int age, string[] calcKeys);
        Dictionary<string, decimal?> GetValuesForAge(int policyId, string scenario, int age, string[] calcKeys);
        Task<Dictionary<string, decimal?>> GetValuesAsync(int policyId, int itemAtIndex, string[] calcKeys);
        Task<Dictionary<string, decimal?>> GetValuesAsync(int policyId, string scenario, int itemAtIndex, string[] calcKeys);
        Task<Dictionary<string, decimal?>> GetValuesForAgeAsync(int policyId, int age, string[] calcKeys);
        Task<Dictionary<string, decimal?>> GetValuesForAgeAsync(int policyId, string scenario, int age, string[] calcKeys);
        Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId);
        Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string scenario);
        /// <summary>
        /// Reads a single flag as a bool, where GetCalcFlags returns lists of strings keyed by
        /// string.
        /// </summary>
        Task<bool> GetCalcFlag(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None);
        Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string calcUniqueIdentifier, bool isElectIncome);
        Task<Dictionary<string, List<string>>> GetCalcFlags(int policyId, string scenario, string calcUniqueIdentifier, bool isElectIncome);
        /// <summary>
        /// Typed form of GetValue that returns T instead of a DataItem.
        /// </summary>
        T GetValue<T>(int policyId, string calcKey, int entityId = 0, EntityType entityType = EntityType.None);
    }
}
