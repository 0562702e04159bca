using System.Threading.Tasks;

namespace FendeVan.Core.Helpers
{
    /// <summary>
    /// Each call tries an alternate path when the first request fails. The token goes only to the
    /// POST, so the GET helpers send no caller token.
    /// </summary>
    public interface IHttpCommunicationHelper
    {
        /// <summary>
        /// Download a string
        /// </summary>
        /// <param name="requestUri">Request URI</param>
        string DownloadStringWithFallback(string requestUri);

        /// <summary>
        /// Get async by given request uri
        /// </summary>
        /// <typeparam name="T">Type of response</typeparam>
        /// <param name="requestUri">Request URI</param>
        Task<T> GetAsyncWithFallback<T>(string requestUri);

        /// <summary>
        /// Post as JSON and read async by given request uri
        /// </summary>
        /// <typeparam name="T">Type of response</typeparam>
        /// <param name="token">Token identifier</param>
        /// <param name="requestUri">Request URI</param>
        /// <param name="value">Object to be sent in body</param>
        Task<T> PostAsJsonAndReadAsyncWithFallback<T>(string token, string requestUri, object value);
    }
}
