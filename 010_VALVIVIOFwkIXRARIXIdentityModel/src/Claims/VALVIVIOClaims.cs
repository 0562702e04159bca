using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims
{
    /// <summary>
    /// Reads the claims of the current thread principal. A claim type that is missing gives null
    /// (one value) or an empty list; a thread principal that is not a ClaimsPrincipal throws
    /// InvalidCastException.
    /// </summary>
    public class VALVIVIOClaims : IDSFClaims
    {
        public string CodeUsager
        {
            get { return GetClaimValue(ClaimTypes.Name); }
        }

        public string Prenom
        {
            get { return GetClaimValue(VALVIVIOClaimTypes.PrenomUsager); }
        }

        public string Nom
        {
            get { return GetClaimValue(VALVIVIOClaimTypes.NomFamilleUsager); }
        }

        public string Langue
        {
            get { return GetClaimValue(VALVIVIOClaimTypes.PreferredLanguage); }
        }

        public string GetClaimValue(string claimType)
        {
            // Only the first claim of the type is used.
            Claim claim = ((ClaimsPrincipal)Thread.CurrentPrincipal).FindFirst(claimType);
            return claim == null ? null : claim.Value;
        }

        public List<string> GetClaimValues(string claimType)
        {
            return ((ClaimsPrincipal)Thread.CurrentPrincipal).FindAll(claimType).Select(c => c.Value).ToList();
        }
    }
}
