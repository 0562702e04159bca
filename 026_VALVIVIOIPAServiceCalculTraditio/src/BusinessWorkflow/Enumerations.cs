namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    /// <summary>
    /// Énumérations des codes du système administratif (BO).
    /// </summary>
    public static class Enumerations
    {
        public static class CodeBO
        {
            /// <summary>
            /// Codes de type de produit (CodeTypeProduit) des sous-gammes de rente.
            /// </summary>
            public static class CodeSousGammeBO
            {
                public const int Rente = 1037460001;
                public const int ReversionIndexee = 1037460002;
            }
        }
    }
}
