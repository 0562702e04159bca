/*
 * Reads the access_token claim from the first identity of ClaimsPrincipal.Current whose
 * authentication type is Cookies.
 */
using System.Linq;
using System.Security.Claims;

using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Infrastructure.Security
{
    [Bind()]
    public class AccessTokenHelper : IAccessTokenHelper
    {
        public string GetAccessToken()
        {
            ClaimsIdentity claimsIdentity = ClaimsPrincipal.Current.Identities.Where(x => x.AuthenticationType == "Cookies").FirstOrDefault();
            if (claimsIdentity != null)
            {
                // Returns null when that identity has no access_token claim, but an empty string
                // when there is no Cookies identity.
                return claimsIdentity.FindFirst("access_token")?.Value;
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
