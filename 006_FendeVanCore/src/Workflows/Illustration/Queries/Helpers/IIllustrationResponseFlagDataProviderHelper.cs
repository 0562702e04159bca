using System.Threading.Tasks;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Illustration.Queries.Helpers
{
    /// <summary>
    /// IllustrationResponseFlagDataProviderHelper interface
    /// </summary>
    public interface IIllustrationResponseFlagDataProviderHelper
    {
        /// <summary>
        /// Get illustration response flag data provider based on
        /// the <paramref name="calcVariable"/>
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="calcVariable"></param>
        /// <returns>A dictionary with the inner variables identifier (like duration, age..)
        /// and the data itself (like value, string, date time, decimal).</returns>
        Task<Dictionary<double, object>> GetArrayContentsForEntityAsync(
            int policyId,
            string calcVariable);
    }
}
