/*
 * Contract that reads one boolean calc flag for a policy, by calc variable name, asynchronously.
 */
using FendeVan.Core.Infrastructure.DependencyInjection;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
    public interface ICalcFlagDataProviderHelper : IScopedDependency
    {
        Task<bool> GetCalcFlag(int policyId, string calcVariable);
    }
}
