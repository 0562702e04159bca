/*
 * Holds the inputs and intermediate values of one coverage in a calculation: product identity,
 * dates, amounts, payment and projection durations, and the rate tables loaded for it. Shared unit
 * constants sit alongside them. Other components read it through IDonneesCouverture, for example
 * to find a coverage's parent by CouvertureParentID, or to copy dates, amount and premium payment
 * end into rate queries.
 */
using System;
using System.Collections.Generic;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities
{
    public class DonneesCouverture : IDonneesCouverture
    {
        /// <summary>
        /// Every collection property starts as an empty instance, so code reading a newly built
        /// coverage can enumerate or add to it without null checks; a setter can still replace a
        /// list with null.
        /// </summary>
        public DonneesCouverture()
        {
            Assures = new List<IAssure>();
            TableauColonne = new Tableau();
            TauxDePrimeUniqueNetteAssure = new List<decimal>();
            TauxDeValeurRachatAssure = new List<decimal>();
            TauxRemboursementDesPrimes = new List<decimal>();
            TauxDeCommission = new List<decimal>();
            TauxDividende = new List<List<decimal>>();
            TauxDividendeBAL = new List<List<decimal>>();
            TauxCoutT1 = new List<decimal>();
            TauxCoutBAL = new List<decimal>();
            TauxDeValeurRachatBAL = new List<decimal>();
        }

        /// <summary>
        /// These three values are static readonly rather than const, so other assemblies read them
        /// at run time instead of copying them when they compile.
        /// </summary>
        public static readonly decimal ValeurUniteTaux = 100000;
        public static readonly decimal ValeurUniteTauxAL = 1000;
        public static readonly decimal ValeurUnitaireFiscalite = 100000;
        /// <summary>
        /// The const values here are copied into calling assemblies at compile time, so changing
        /// one requires those callers to be rebuilt.
        /// </summary>
        public const int OliCovLivesSingles = 1; // OLI_CV_LIVES_SINGLES
        public const int MaxFinProjectionDesTaux = 100;
        public const int MaxFinProjectionDesTauxFiscalite = 120;
        public const int OliPaymodeAnnual = 1; // OLI_PAYMODE_ANNUAL

        public Tableau TableauColonne { get; set; }
        /// <summary>
        /// Compared against other coverages' CouvertureParentID to find a base coverage's children.
        /// </summary>
        public string IDCouverture { get; set; }
        public string CodeProduit { get; set; }
        public string CodeVersionProduit { get; set; }
        public List<IAssure> Assures { get; set; }
        public bool EstPremiereCouverture { get; set; }
        public DateTime DateEffectiveCouverture { get; set; }
        public DateTime DateTarificationCouverture { get; set; }
        public decimal MontantAssurance { get; set; }
        public bool ExclusionExoInv { get; set; }
        public decimal PourcentageAjustementPrime { get; set; }
        public int DureeAjustementPrime { get; set; }
        public decimal PourcentageAjustementCommission { get; set; }
        public bool IndicateurRMCPotentiel { get; set; }
        /// <summary>
        /// Null or empty marks a base coverage. Otherwise it must equal the IDCouverture of another
        /// coverage in the same DonneesCouvertures, since the linked lookup uses First on that
        /// match.
        /// </summary>
        public string CouvertureParentID { get; set; }
        public FamilleProtection FamilleProtection { get; set; }
        public int TypeCodePlanSupp1 { get; set; }
        public string PlanCodePlanSupp1 { get; set; }
        public string BaremeCodePlanSupp1 { get; set; }
        public int TypeCodePlanSupp2 { get; set; }
        public string PlanCodePlanSupp2 { get; set; }
        public string BaremeCodePlanSupp2 { get; set; }
        public int IndicateurOptionObligatoire { get; set; }
        public int PeriodeIndemnisation { get; set; }
        public int PeriodeAttente { get; set; }
        public int PeriodeAttenteAccident { get; set; }
        public int PeriodeIndemnisationIP { get; set; }
        public int PeriodeProfessionHabituelle { get; set; }
        public int RabaisCouple { get; set; }
        public int DureeRenouvellementPrimes { get; set; }
        public int CodeTypeProduit { get; set; }
        public int TypeDeCouverture { get; set; }
        /// <summary>
        /// DonneesCouvertures.FinPmtDesPrimesIllustration takes the maximum of this value over all
        /// coverages that have data.
        /// </summary>
        public int FinPmtDesPrimes { get; set; }
        public int FinPmtDesPrimesCie { get; set; }
        public decimal ValeurUnitaire { get; set; }
        public string CodeTypeLiberation { get; set; }
        public int ValeurTypeLiberation { get; set; }
        public string CodeTypeLiberationCie { get; set; }
        public int ValeurTypeLiberationCie { get; set; }
        public string CodeTypeExpiration { get; set; }
        public int ValeurTypeExpiration { get; set; }
        public string CodeTypeExpirationCie { get; set; }
        public int ValeurTypeExpirationCie { get; set; }
        public decimal FacteurModal { get; set; }
        public decimal FraisPoliceBase { get; set; }
        public decimal FraisPolicePrincipal { get; set; }
        public decimal FraisPoliceSupplementaire { get; set; }
        public int FinProjection { get; set; }
        public int FinProjectionCie { get; set; }
        public List<decimal> TauxDePrimeUniqueNetteAssure { get; set; }
        public List<decimal> TauxDeValeurRachatAssure { get; set; }
        public List<decimal> TauxRemboursementDesPrimes { get; set; }
        public List<decimal> TauxDeCommission { get; set; }
        /// <summary>
        /// Both dividend tables nest a list of decimals inside each outer entry. The constructor
        /// creates only the empty outer lists, so inner lists must be added before they are used.
        /// </summary>
        public List<List<decimal>> TauxDividende { get; set; }
        public List<List<decimal>> TauxDividendeBAL { get; set; }
        public List<decimal> TauxCoutT1 { get; set; }
        public List<decimal> TauxCoutBAL { get; set; }
        public List<decimal> TauxDeValeurRachatBAL { get; set; }
        public int AgeMaximum { get; set; }
        public int AgeMinimum { get; set; }
        public int FinProjectionDesTaux { get; set; }
        public decimal ValeurModale { get; set; }
        public int Omega { get; set; }
    }
}
