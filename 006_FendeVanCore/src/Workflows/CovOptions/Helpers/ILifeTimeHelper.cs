#nullable enable

using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    /// <summary>
    /// Lifetime helper interface
    /// </summary>
    public interface ILifeTimeHelper
    {
        /// <summary>
        /// Is print for life? or is for $0 of premium?
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        Task<bool> IsLifeTime(int policyId);
    }
}
