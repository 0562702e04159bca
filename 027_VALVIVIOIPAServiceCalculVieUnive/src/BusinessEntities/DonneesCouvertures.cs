/*
 * Carries the data shared by all coverages of one illustration: the coverage list and insured ids,
 * deposit mode, amounts and durations, return rates by period and scenario, and premium frequency.
 * It also holds commission settings, partial-situation options such as withdrawals and taxes, and
 * the Couche and fund vectors.
 */
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities
{
    public class DonneesCouvertures : IDonneesCouvertures
    {
        /// <summary>
        /// The two frequency factors are 1 for annual and 12 for monthly.
        /// </summary>
        public const int FacteurFrequenceAnnuelle = 1;

        public const int FacteurFrequenceMensuelle = 12;

        public const int OliPaymodeAnnual = 1;

        public const int OliPaymodeMnthly = 4;

        public const int MinimumAnnuel = 34;

        public const int Specifie = 30;

        /// <summary>
        /// TauxInteretVU is a static readonly 3.5% shared by every instance.
        /// </summary>
        public static readonly decimal
     TauxInteretVU = 0.035M;

        public string Xml111 { get; set; }

        public Tableau TableauColonne { get; set; }

        public List<ICouverture> ListeCouvertures { get; set; }

        public List<string> ListeIdAssures { get; set; }
        public int ModeDepot { get; set; }
        public decimal MontantDepotSpecifieInitial { get; set; }
        public int DureeFinDepot { get; set; }
        public List<int> DureeLapse { get; set; }

        public List<decimal> MontantDepotSpecifieSubsequent { get; set; }

        public List<int> DureeDepot { get; set; }

        public decimal TxRendementInitial { get; set; }
        public int DureeDebutTxRendementInitial { get; set; }
        public int DureeFinTxRendementInitial { get; set; }

        public decimal TxRendementSubsequent { get; set; }
        public int DureeDebutTxRendementSubsequent { get; set; }
        public int DureeFinTxRendementSubsequent { get; set; }

        public decimal TxRendementScenario1 { get; set; }
        public decimal TxRendementScenario2 { get; set; }

        public decimal TxRendementPrimeMax { get; set; }

        public System.DateTime DateEffectiveIllustration { get; set; }
        public System.DateTime DateTarification { get; set; }
        public int FrequencePrime { get; set; }

        //Type de Commission
        public int TypeCommission { get; set; }
        public decimal TauxDeCommissionDepotVU { get; set; }

        public decimal PourcentageBoni { get; set; }

        public int ProvincePreneur { get; set; }
        public int PlateformeProduit { get; set; }

        //Situation partielle
        public bool CalculerTriRachat { get; set; }
        public bool CalculerTriDeces { get; set; }
        public List<decimal> VersementsForfaitaires { get; set; }
        public List<decimal> Retraits { get; set; }
        public int TypeRetrait { get; set; }
        public decimal TauxImpot { get; set; }
        public decimal TauxRendementCT { get; set; }
        public decimal TauxTaxe { get; set; }
        public List<decimal> PourcentageFraisRachatFonds { get; set; }

        /// <summary>
        /// The temporary projection workflow copies FinProjectionIllustrationVU into each
        /// coverage's DureesProjTemp, and it also reads TauxRendementPrimeMaxVU and FrequencePrime.
        /// </summary>
        public int FinProjectionIllustrationVU { get; set; }
        public int ScenarioEnCours { get; set; }

        /// <summary>
        /// MatriceQXVU has the List&lt;List&lt;decimal&gt;&gt; shape that MatriceTauxQXAssure
        /// returns and that TauxQXAssure reads from its first row.
        /// </summary>
        public List<List<decimal>> MatriceQXVU { get; set; }

        public List<decimal> TauxRendementAnnuelPrimeMaxVU { get; set; }
        public List<decimal> TauxRendementPrimeMaxVU { get; set; }
        public List<int> Couche { get; set; }
        public List<List<decimal>> AgeAtteintReservePTEVU { get; set; }
        public List<int> NbrCoucheFondsVU { get; set; }
        public List<List<int>> DureeDepartIemeCoucheFondsVU { get; set; }

        /// <summary>
        /// The five three-slot lists are set up so indexes 0 to 2 are valid at once: DureeLapse,
        /// Couche and NbrCoucheFondsVU hold zeros, and the two matrices hold empty inner lists.
        /// ListeCouvertures, ListeIdAssures, MontantDepotSpecifieSubsequent, DureeDepot,
        /// VersementsForfaitaires, Retraits and PourcentageFraisRachatFonds are left null.
        /// </summary>
        public DonneesCouvertures()
        {
            DureeLapse = new List<int> { 0, 0, 0 };
            Couche = new List<int> { 0, 0, 0 };
            NbrCoucheFondsVU = new List<int> { 0, 0, 0 };
            DureeDepartIemeCoucheFondsVU = new List<List<int>> { new List<int>(), new List<int>(), new List<int>() };
            AgeAtteintReservePTEVU = new List<List<decimal>> {new List<decimal>(), new List<decimal>(), new List<decimal>() };
            MatriceQXVU = new List<List<decimal>>();

            TauxRendementAnnuelPrimeMaxVU = new List<decimal>();
            TauxRendementPrimeMaxVU = new List<decimal>();
        }
    }
}
