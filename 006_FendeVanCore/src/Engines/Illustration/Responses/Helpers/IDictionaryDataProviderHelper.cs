/*
 * Contract that reads array-shaped calc results as typed dictionaries, either by DataItemHeader or
 * by calc variable name with an optional scenario.
 */
using System.Collections.Generic;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
    public interface IDictionaryDataProviderHelper: IScopedDependency
    {
        Dictionary<TKey, TValue> GetDictionaryForArray<TKey, TValue>(int policyId, DataItemHeader calcKey);
        Task<Dictionary<TKey, TValue>> GetDictionaryForArrayAsync<TKey, TValue>(int policyId, DataItemHeader calcKey);
        Task<Dictionary<TKey, TValue>> GetDictionaryForArrayAsync<TKey, TValue>(int policyId, string calcVariable, string scenario = null);
        /// <summary>
        /// Returns one value per calc variable, read at itemAtIndex and keyed by the variable name.
        /// </summary>
        Task<Dictionary<string, TValue>> GetValueForKeysAsync<TValue>(int policyId, int itemAtIndex, string[] calcVariables, string scenario = null);
        /// <summary>
        /// Returns all of each variable's values as a list keyed by the variable name, instead of a
        /// single position.
        /// </summary>
        Task<Dictionary<string, IList<TValue>>> GetValuesForKeysAsync<TValue>(int policyId, string[] calcVariables, string scenario = null);
    }
}
