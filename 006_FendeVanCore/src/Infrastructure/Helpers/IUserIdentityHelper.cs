using System.Security.Claims;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// The identity of the signed-in user.
    /// </summary>
    public interface IUserIdentityHelper
    {
        ClaimsIdentity GetUserIdentityFromClaimsPrincipal();
    }
}
