namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    /// <summary>
    /// Constantes de calcul de la vie universelle.
    /// </summary>
    public static class Constantes
    {
        public const int MOIS_PAR_ANNEE_INT = 12;
    }

    /// <summary>
    /// Valeurs numériques communes aux formules.
    /// </summary>
    public static class FormulesConstantes
    {
        public const int NOMBRE_ZERO_INT = 0;
        public const decimal NOMBRE_DECIMAL_ZERO = 0m;
    }

    /// <summary>
    /// Énumérations de la vie universelle.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// Scénarios de rendement projetés, dans l'ordre de la boucle des flux globaux (1 à 3).
        /// </summary>
        public enum CodesValeurVU
        {
            ModeleTechnique = 1,
            ScenarioFavorable = 2,
            ScenarioDefavorable = 3
        }
    }

    /// <summary>
    /// Scénario en cours d'une projection; les valeurs de police ne sont calculées qu'au premier.
    /// </summary>
    public enum EnumScenario
    {
        Scenario1 = 1,
        Scenario2 = 2,
        Scenario3 = 3
    }

    /// <summary>
    /// Options des formules.
    /// </summary>
    public static class OptionsFormules
    {
        /// <summary>
        /// Fréquence de versement des primes (codes ACORD : 1 annuel, 4 mensuel).
        /// </summary>
        public enum FrequenceVersement
        {
            Annuel = 1,
            Paye4Fois = 4
        }
    }

    /// <summary>
    /// Sous-type d'affaire, passé comme plateforme produit au calcul du TRI.
    /// </summary>
    public enum CodeSousTypeAffaireEnum
    {
        VieUniverselle = 1037400002
    }

    /// <summary>
    /// Index des durées de déchéance (DureeLapse).
    /// </summary>
    public enum TypesDuree
    {
        An = 0
    }

    /// <summary>
    /// Mode de dépôt (type secondaire de la transaction de versement : 34 minimum annuel, 30 spécifié).
    /// </summary>
    public enum EnumModeDepot
    {
        Specifie = 30,
        Max = 34
    }

    /// <summary>
    /// Profil de versement périodique (type secondaire de la transaction de versement).
    /// </summary>
    public enum ProfilVersementPariodique
    {
        Specifie = 30,
        Selon_montant_COIA = 34
    }

    /// <summary>
    /// Codes des tableaux de référence.
    /// </summary>
    public static class CodesTableauReference
    {
        /// <summary>
        /// Forme de paiement : constant (dépôts spécifiés, 30) ou cible (minimum annuel, 34).
        /// </summary>
        public enum FormePaiement
        {
            Constant = 30,
            Target = 34
        }
    }

    /// <summary>
    /// Constantes de temps des projections mensuelles.
    /// </summary>
    public static class GlobalConstants
    {
        public enum Mois
        {
            Janvier = 1
        }

        public enum Annees
        {
            Premiere = 1
        }
    }
}
