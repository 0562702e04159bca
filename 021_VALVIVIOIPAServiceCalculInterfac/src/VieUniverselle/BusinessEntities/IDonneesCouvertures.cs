using System.Collections.Generic;

using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities
{
    /// <summary>
    /// Policy-wide state shared by all coverages of one illustration.
    /// </summary>
    public interface IDonneesCouvertures
    {
        /// <summary>
        /// Raw XML request that every extractor reads again.
        /// </summary>
        string Xml111 { get; set; }

        /// <summary>
        /// Contient l'information sur toutes les données sur des colonnes de la couverture ou couverture de base
        /// </summary>
        /// <value>
        /// Indicateur permettant de voir si on peut écraser les data
        /// s'il l'on recalcule avec des valeurs d'inputs differents
        /// On ne peut pas ecraser pour garder les donnees en memoire
        /// si l'on recalcule de suite pour les graphiques
        /// </value>
        Tableau TableauColonne { get; }

        /// <summary>
        /// Coverages in calculation order.
        /// </summary>
        List<ICouverture> ListeCouvertures { get; set; }
        
        /// <summary>
        /// Variable contenant les ids des assures immediatement a acceder
        /// qui ne sont pas a recalculee la logique d'assure commun
        /// </summary>
        List<string> ListeIdAssures { get; set; }

        /// <summary>
        /// Date d'émission de la couverture
        /// </summary>
        System.DateTime DateEffectiveIllustration { get; set; }

        /// <summary>
        /// Date de tarification de la couverture
        /// </summary>
        System.DateTime DateTarification { get; set; }

        /// <summary>
        /// Fréquence de prime de la couverture
        /// </summary>
        int FrequencePrime { get; set; }

        /// <summary>
        /// Type de calcul de la Commission
        /// </summary>
        /// <value>
        ///  Norme code = COMML1
        /// </value>
        int TypeCommission { get; set; }

        /// <summary>
        /// Taux de commission dépot VU
        /// </summary>
        decimal TauxDeCommissionDepotVU { get; set; }

        /// <summary>
        /// Pourcentage de boni de la couverture
        /// </summary>
        decimal PourcentageBoni { get; set; }

        /// <summary>
        /// Province du preneur de la couverture
        /// </summary>
        int ProvincePreneur { get; set; }

        /// <summary>
        /// Plateforme du produit (VU-UL)
        /// </summary>
        int PlateformeProduit { get; set; }

        // (DEPOT pour VU - RENDEMENT-PRIME-MAX)
        /// <summary>
        /// Calculer le tri de rachat
        /// </summary>
        bool CalculerTriRachat { get; set; }
        /// <summary>
        /// Calculer le tri de décès
        /// </summary>
        bool CalculerTriDeces { get; set; }


        //--------- Variables SPEC FONCT VU -----------//

        /// <summary>
        /// Mode de dépot
        /// </summary>
        int ModeDepot { get; set; }

        /// <summary>
        /// Montant du dépot spécifié initial
        /// </summary>
        decimal MontantDepotSpecifieInitial { get; set; }

        /// <summary>
        /// Durée de la fin du dépot initial
        /// </summary>
        int DureeFinDepot { get; set; }

        /// <summary>
        /// Liste des durées du lapse pour chaque intérieur de Lapse
        /// </summary>
        List<int> DureeLapse { get; set; }

        /// <summary>
        /// Liste des durées du dépot pour chaque intérieur de dépot
        /// </summary>
        List<int> DureeDepot { get; set; }

        /// <summary>
        /// Liste du dépot spécifié pour chaque intérieur de dépot
        /// </summary>
        List<decimal> MontantDepotSpecifieSubsequent { get; set; }

        /// <summary>
        /// taux de rendement initial
        /// </summary>
        decimal TxRendementInitial { get; set; } // TxRendementInitial est le pourcentage donc en % (déjà :100)

        /// <summary>
        /// Durée du début selon le taux
        /// </summary>
        int DureeDebutTxRendementInitial { get; set; }

        /// <summary>
        /// Durée du fin selon le taux
        /// </summary>
        int DureeFinTxRendementInitial { get; set; }

        /// <summary>
        /// Taux de rendement subséquent
        /// </summary>
        decimal TxRendementSubsequent { get; set; }
 
        /// <summary>
        /// Durée de début du taux de rendement subséquent
        /// </summary>
        int DureeDebutTxRendementSubsequent { get; set; }

        /// <summary>
        /// Durée de la fin du taux de rendement subséquent
        /// </summary>
        int DureeFinTxRendementSubsequent { get; set; }

        /// <summary>
        /// Taux de rendement scénario 1
        /// </summary>
        decimal TxRendementScenario1 { get; set; }

        /// <summary>
        /// Taux de rendement scénario 2
        /// </summary>
        decimal TxRendementScenario2 { get; set; }

        /// <summary>
        /// Taux de rendement primes max
        /// </summary>
        decimal TxRendementPrimeMax { get; set; }

        /// <summary>
        /// Versements forfaitaires
        /// </summary>
        List<decimal> VersementsForfaitaires { get; set; }

        /// <summary>
        /// Montants de retrait
        /// </summary>
        List<decimal> Retraits { get; set; }

        /// <summary>
        /// Type des retraits
        /// </summary>
        int TypeRetrait { get; set; }

        /// <summary>
        /// Taux d'impot
        /// </summary>
        decimal TauxImpot { get; set; }

        /// <summary>
        /// Taux de rendement court terme
        /// </summary>
        decimal TauxRendementCT { get; set; }

        /// <summary>
        /// Taux de taxe
        /// </summary>
        decimal TauxTaxe { get; set; }

        /// <summary>
        /// Pourcentage des frais de rachats
        /// </summary>
        List<decimal> PourcentageFraisRachatFonds { get; set; }

        /// <summary>
        /// Valeur maximale de l'ensemble des couvertures en VU qui sont calculees.
        /// </summary>
        int FinProjectionIllustrationVU { get; set; }

        /// <summary>
        /// Scénario en cours
        /// </summary>
        int ScenarioEnCours { get; set; }

        /// <summary>
        /// TInitialisation Qx ICA8692 variables et Qx ICA0305
        /// </summary>
        List<List<decimal>> MatriceQXVU { get; set; }

        /// <summary>
        /// VECTEURS DU CALCUL DES TAUX RDMT INIT + PLAFOND DE PRIMES MAX
        /// </summary>
        List<decimal> TauxRendementAnnuelPrimeMaxVU { get; set; }  

        /// <summary>
        /// Taux de rendement primes max pour chaque mois sur lequel s'applique le taux de rendement
        /// </summary>
        List<decimal> TauxRendementPrimeMaxVU { get; set; }  

        /// <summary>
        /// Spécifie l'ensemble des dates de départs des couches de fonds
        /// Les dates sont en termes de mois dans le processus d'illustration.
        /// </summary>
        List<int> Couche { get; set; }  

        /// <summary>
        /// Vecteur contenant les âges à atteindre pour la réserve PTE pour chaque couvertures
        /// </summary>
        List<List<decimal>> AgeAtteintReservePTEVU { get; set; }

        /// <summary>
        /// Nombre de couches de fonds restant a traiter dans le tableau colonne VU
        /// </summary>
        List<int> NbrCoucheFondsVU { get; set; }

        /// <summary>
        /// Duree de chacune des couches de fonds restant a traiter dans le tableau colonne VU
        /// </summary>
        List<List<int>> DureeDepartIemeCoucheFondsVU { get; set; }

    }
}
