using FendeVan.Core.Workflows.Illustration.Helpers.Information;
using System.Threading.Tasks;

#nullable enable
namespace FendeVan.Core.Workflows.Illustration.Helpers
{
    /// <summary>
    /// Illustration response flags helper interface
    /// </summary>
    public interface IIllustrationResponseFlagsHelper
    {
        /// <summary>
        /// Get response flags for a given policy
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        Task<IllustrationResponseFlagsInformation> GetResponseFlags(int policyId);
    }
}
