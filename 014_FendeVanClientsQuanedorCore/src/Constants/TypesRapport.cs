/*
 * Two report type names, each string equal to its constant's name.
 */
namespace FendeVan.Clients.Quanedor.Core.Constants
{
    public static class TypesRapport
    {
        public const string RapportCommission = "RapportCommission";
        public const string RapportIllustration = "RapportIllustration";
    }
}
