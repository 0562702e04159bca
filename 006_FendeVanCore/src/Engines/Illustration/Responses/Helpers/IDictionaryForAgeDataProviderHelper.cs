/*
 * Contract that reads, for a policy, the value of each requested calc key at a given age, keyed by
 * calc key, asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.DependencyInjection;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
    public interface IDictionaryForAgeDataProviderHelper: IScopedDependency
    {
        Task<Dictionary<string, TValue>> GetValueForAgeAndKeysAsync<TValue>(int policyId, int age, string[] calcKeys);
    }
}
