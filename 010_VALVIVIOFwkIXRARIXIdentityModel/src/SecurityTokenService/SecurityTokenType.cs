/*
 * Names three kinds of token request: ActAs, OnBehalfOf and Extranet.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.SecurityTokenService
{
    public enum SecurityTokenType
    {
        ActAs,

        OnBehalfOf,

        Extranet
    }
}
