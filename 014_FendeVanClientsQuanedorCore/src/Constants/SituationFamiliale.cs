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
        // Names the client service gives them (the protection service's rules read 1 to 4 so).
        public const int ClientSeul = Individuelle;
        public const int ClientEtConjoint = Couple;
        public const int ClientEtEnfantsAChargeEtConjoint = Familiale;
        public const int ClientEtEnfantsACharge = Monoparentale;
    }
}
