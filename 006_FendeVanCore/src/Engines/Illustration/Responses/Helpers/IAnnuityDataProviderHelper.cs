/*
 * Contract that maps an age to its index in a policy's annuity results, in sync and async forms;
 * calcResponseKey is optional and defaults to null.
 */
using FendeVan.Core.Infrastructure.DependencyInjection;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
    public interface IAnnuityDataProviderHelper : IScopedDependency
    {
        int AnnuityIndexOfAgeFromAge(int policyId, int age, string calcResponseKey = null);
        System.Threading.Tasks.Task<int> AnnuityIndexOfAgeFromAgeAsync(int policyId, int age,
            string calcResponseKey = null);
    }
}
