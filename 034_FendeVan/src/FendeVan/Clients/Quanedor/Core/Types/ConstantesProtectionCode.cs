/*
 * Holds protection codes GRP and GRPD, equal in value to the matching IPACategorie constants.
 */
namespace FendeVan.Clients.Quanedor.Core.Types
{
    public static partial class Constantes
    {
        public static class CodeProtection
        {
            public const string GRP = "GRP";
            public const string GRPD = "GRPD";
        }
    }
}
