/*
 * Claim type URIs that identify resource allow and deny rules, roles and other identity
 * attributes. The rule manager matches ResAllow, ResDeny and Role against claim types, ignoring
 * case.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility
{
    class IXRARIXClaimTypes
    {
        /// <summary>
        /// Each resAllow or resDeny claim value becomes the resource path of one allow or deny
        /// rule.
        /// </summary>
        public const string ResAllow = "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/resAllow";
        public const string ResDeny = "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/resDeny";
        public const string Role = "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/role";
        public const string TypeAccesPE = "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/TypeAccesPE";
        public const string Application = "http://schemas.valvivio.ca/ixrarix/2011/01/identity/claims/application";
        public const string OriginalApplication = "http://schemas.valvivio.ca/ixrarix/2011/01/identity/claims/Originalapplication";
        public const string DomaineOrigineClaimType = "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/domaineOrigine";
        public const string GroupeUtilisateurClaimType = "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/GroupeUtilisateur";
    }
}
