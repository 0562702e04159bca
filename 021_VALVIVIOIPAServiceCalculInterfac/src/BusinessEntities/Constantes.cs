namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities
{
    /// <summary>
    /// Codes de type d'avenant, utilisés comme clé de liaison des éléments de variation.
    /// </summary>
    public static class CodeTypeAvenant
    {
        public const string Ajustement = "AJU";
    }

    /// <summary>
    /// Énumérés communs aux calculs.
    /// </summary>
    public static class Enumere
    {
        /// <summary>
        /// Plateformes produits comparées au code de plateforme de la requête.
        /// </summary>
        public enum Plateforme
        {
            VieParticipante = Produits.PlateformeProduit.VieParticipante,
            ProtectionCredit = 1037400008,
            ValeurGaranties = 1037400009
        }

        public enum StatutFumeur
        {
            NonFumeurSuperieur = 1
        }

        /// <summary>
        /// Fréquence de paiement des primes (code ACORD : 1 annuel).
        /// </summary>
        public enum FrequenceModal
        {
            Annuelle = 1
        }

        /// <summary>
        /// Indicateur CPP de la police : 1 indique la couverture CIE en remplacement de la couverture principale.
        /// </summary>
        public enum IndicateurCPP
        {
            CouvertureCIEEnRemplacementCouverturePrincipale = 1
        }

        public enum NonOui
        {
            Non = 0,
            Oui = 1
        }

        /// <summary>
        /// Clés de liaison des flux de calcul.
        /// </summary>
        public static class TypeWorkflow
        {
            public const string Projections = "Projections";
            public const string Fiscalite = "Fiscalite";
            public const string Commission = "Commission";
            public const string RMCPotentiel = "RMCPotentiel";
        }
    }

    /// <summary>
    /// Plateformes des garanties complémentaires : celle de l'invalidité, dont les familles
    /// d'invalidité reçoivent leurs flux de commission.
    /// </summary>
    public enum GarantiesComplementaires
    {
        MGData = Produits.PlateformeProduit.Invalidite,
        MGINV = Produits.PlateformeProduit.Invalidite
    }

    /// <summary>
    /// Plateformes de familles de produits.
    /// </summary>
    public enum PlateformeFamille
    {
        MGContractuel = 1037400013,
        GroupeServices = 1037400014
    }

    /// <summary>
    /// Plateformes du catalogue produit.
    /// </summary>
    public static class CatalogueProduitPlateforme
    {
        public const int WEB = 1037400015;
        public const int EVOLUTION = 1037400016;
    }

    /// <summary>
    /// Catégories de produits (codes de plateforme).
    /// </summary>
    public enum Categorie
    {
        Traditionnel = Produits.PlateformeProduit.Traditionnel,
        VieParticipante = Produits.PlateformeProduit.VieParticipante
    }

    /// <summary>
    /// Plateformes dont le statut fumeur entre dans la recherche des taux.
    /// </summary>
    public enum EnPlateForme
    {
        Vulcain = 1037400010
    }

    /// <summary>
    /// Constantes de la vie participante : durées de renouvellement des primes (ans).
    /// </summary>
    public static class ConstantesVieParticipante
    {
        public const int RenouvellementPrimesDix = 10;
        public const int RenouvellementPrimesVingt = 20;
    }
}
