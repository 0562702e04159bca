using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Illustration.Helpers
{
    /// <summary>
    /// GetIllustrationRequestHelper interface
    /// </summary>
    public interface IGetIllustrationRequestHelper
    {
        /// <summary>
        /// Given the <paramref name="policyId"/> and <paramref name="documentKey"/>
        /// will get the illustration request for that given key.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="documentKey"></param>
        /// <returns></returns>
        Task<string> GetIllustrationRequest(int policyId, string documentKey = "IllustrationRequest");
    }
}
