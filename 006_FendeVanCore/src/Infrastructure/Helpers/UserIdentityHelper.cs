using System.Security.Claims;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// Reads the identity from the current claims principal; null when nobody is signed in.
    /// </summary>
    [Bind]
    public class UserIdentityHelper : IUserIdentityHelper
    {
        public ClaimsIdentity GetUserIdentityFromClaimsPrincipal()
        {
            return ClaimsPrincipal.Current?.Identity as ClaimsIdentity;
        }
    }
}
