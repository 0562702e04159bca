/*
 * Holds platform identifiers as ten-digit strings that differ only in their last digit, one
 * through five. They are declared as strings, not numbers.
 */
namespace FendeVan.Clients.Quanedor.Core.Types
{
    public static partial class Constantes
    {
        public static class Plateforme
        {
            public const string Plateforme_Traditionnelle = "1037400001";
            public const string Plateforme_VieUniverselle = "1037400002";
            public const string Plateforme_VieParticipante = "1037400003";
            public const string Plateforme_Invalidite = "1037400004";
            public const string Plateforme_SoinsSante = "1037400005";
        }
    }
}
