/*
 * Holds the two string codes, "10" and "V", for supplementary insurance guarantee terms.
 */
namespace FendeVan.Clients.Quanedor.Core.Types
{
    public static partial class Constantes
    {
        public static class SupplementAssurance
        {
            public const string Garantie10Ans = "10";
            public const string GarantieAVie = "V";
        }
    }
}
