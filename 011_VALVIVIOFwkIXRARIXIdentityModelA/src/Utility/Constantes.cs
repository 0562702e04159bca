/*
 * Holds return codes as strings and the origin domain value for intranet identities; the private
 * constructor prevents instances.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility
{
    internal class Constantes
    {
        public const string CodeRetourSucces = "0";
        public const string CodeRetourAccesDenied = "1";
        public const string CodeRetourErreurValidation = "2";
        public const string CodeRetourErreurTechnique = "99";
        public const string DomaineOrigineIntranet = "AD Authority";

        private Constantes()
        {
        }
    }
}
