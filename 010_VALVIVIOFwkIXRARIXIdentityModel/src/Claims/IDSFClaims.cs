/*
 * Declares read access to four string properties and lookups of claim values by claim type, singly
 * or as a list.
 */
using System.Collections.Generic;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims
{
    public interface IDSFClaims
    { 
        string CodeUsager { get; }

        string Prenom { get; }

        string Nom { get; }

        string Langue { get; }


        string GetClaimValue(string claimType);

        List<string> GetClaimValues(string claimType);
    }
}
