namespace FendeVan.Core.Infrastructure.Security
{
    /// <summary>
    /// Returns the access token used for web service calls.
    /// </summary>
    public interface IAccessTokenHelper
    {
        /// <summary>
        /// Get AccessToken.IIS IWA(anonymous) users cannot use claims.
        /// </summary>
        string GetAccessToken();
    }
}
