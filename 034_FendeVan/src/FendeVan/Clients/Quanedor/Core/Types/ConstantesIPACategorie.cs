/*
 * Holds category code strings. MaladieGrave's code is "CI", and GRP and GRPD repeat the values in
 * CodeProtection.
 */
using System.Diagnostics.CodeAnalysis;

namespace FendeVan.Clients.Quanedor.Core.Types
{
    public static partial class Constantes
    {
        public static class IPACategorie
        {
            public const string Life = "Life";
            public const string MaladieGrave = "CI";
            public const string GRP = "GRP";
            public const string GRPD = "GRPD";
        }
    }
}
