namespace FendeVan.Clients.Quanedor.Core.Constants
{
    /// <summary>
    /// Family situation codes used as plain ints.
    /// </summary>
    public static class SituationFamiliale
    {
        public const int Individuelle = 1;
        public const int Couple = 2;
        public const int Familiale = 3;
        public const int Monoparentale = 4;
    }
}
