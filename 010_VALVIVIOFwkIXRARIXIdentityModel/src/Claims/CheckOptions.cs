/*
 * Selects all-or-any matching; All is 0, so it is the default.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims
{
    
    
    public enum CheckOptions
    {
        
        All = 0,
        
        Any = 1,
    }
}
