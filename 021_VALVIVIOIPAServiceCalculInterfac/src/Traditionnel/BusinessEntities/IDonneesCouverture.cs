/*
 * Defines the data record for one coverage that the calculation contracts pass around. It holds
 * product identity, dates, the insured list, amounts, adjustment percentages, duration limits,
 * policy fees and rate tables. An ICouverture exposes one through DonneesCouvCourante, and
 * IWorkflow.CalculerTableau receives it next to the shared IDonneesCouvertures. Every member is a
 * read-write property, so any step holding the reference can change values that later steps read.
 */
using System;
using System.Collections.Generic;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities
{
  
     public interface IDonneesCouverture
    {
        /// <summary>
        /// Settable here, while IDonneesCouvertures exposes its TableauColonne as read-only.
        /// </summary>
        Tableau TableauColonne { get; set; }

        string IDCouverture { get; set; }
        string CodeProduit { get; set; }
        string CodeVersionProduit { get; set; }
        /// <summary>
        /// A list, so one coverage can carry several IAssure entries.
        /// </summary>
        List<IAssure> Assures { get; set; }

        /// <summary>
        /// Its value matches the premiereCouverture flag taken by IFormules.FraisCouverture.
        /// </summary>
        bool EstPremiereCouverture { get; set; }
        DateTime DateEffectiveCouverture { get; set; }
        DateTime DateTarificationCouverture { get; set; } 

        decimal MontantAssurance { get; set; }
        bool ExclusionExoInv { get; set; }
        decimal PourcentageAjustementPrime { get; set; }
        int DureeAjustementPrime { get; set; }
        decimal PourcentageAjustementCommission { get; set; }
        bool IndicateurRMCPotentiel { get; set; }
        string CouvertureParentID { get; set; }
        /// <summary>
        /// FamilleProtection is a member of Produits, brought into scope by the using static
        /// directive.
        /// </summary>
        FamilleProtection FamilleProtection { get; set; }
        /// <summary>
        /// There are two parallel triples, Type/Plan/BaremeCodePlanSupp1 and the same with 2, each
        /// with the type as int and the codes as strings.
        /// </summary>
        int TypeCodePlanSupp1 { get; set; }
        string PlanCodePlanSupp1 { get; set; }
        string BaremeCodePlanSupp1 { get; set; }
        int TypeCodePlanSupp2 { get; set; }
        string PlanCodePlanSupp2 { get; set; }
        string BaremeCodePlanSupp2 { get; set; }
        int IndicateurOptionObligatoire { get; set; }
        int PeriodeIndemnisation { get; set; }
        int PeriodeAttente { get; set; }
        int PeriodeAttenteAccident { get; set; }
        int PeriodeIndemnisationIP { get; set; }

        int PeriodeProfessionHabituelle { get; set; }

        int RabaisCouple { get; set; }
        int DureeRenouvellementPrimes { get; set; }
        int CodeTypeProduit { get; set; }
        int TypeDeCouverture { get; set; }
        int FinPmtDesPrimes { get; set; }
        int FinPmtDesPrimesCie { get; set; }
        decimal ValeurUnitaire { get; set; }
        string CodeTypeLiberation { get; set; }
        int ValeurTypeLiberation { get; set; }
        string CodeTypeLiberationCie { get; set; }
        int ValeurTypeLiberationCie { get; set; }
        string CodeTypeExpiration { get; set; }
        int ValeurTypeExpiration { get; set; }
        string CodeTypeExpirationCie { get; set; }
        int ValeurTypeExpirationCie { get; set; }
        /// <summary>
        /// FacteurModal and ValeurModale are separate values: IFormules takes facteurModal in the
        /// monthly formulas and valeurModale in the modal ones.
        /// </summary>
        decimal FacteurModal { get; set; }
        decimal FraisPoliceBase { get; set; }
        decimal FraisPolicePrincipal { get; set; }
        decimal FraisPoliceSupplementaire { get; set; }
        int FinProjection { get; set; }
        int FinProjectionCie { get; set; }

        /// <summary>
        /// Flat decimal lists; the contract fixes no length and no link to FinProjectionDesTaux.
        /// </summary>
        List<decimal> TauxDePrimeUniqueNetteAssure { get; set; }
        List<decimal> TauxDeValeurRachatAssure { get; set; }
        List<decimal> TauxRemboursementDesPrimes { get; set; }
        List<decimal> TauxDeCommission { get; set; }
        /// <summary>
        /// Unlike the other rate tables, the two dividend tables are lists of lists, so each entry
        /// is itself a series.
        /// </summary>
        List<List<decimal>> TauxDividende { get; set; }
        List<List<decimal>> TauxDividendeBAL { get; set; }
        List<decimal> TauxCoutT1 { get; set; }
        List<decimal> TauxCoutBAL { get; set; }
        List<decimal> TauxDeValeurRachatBAL { get; set; }

        int FinProjectionDesTaux { get; set; }
        decimal ValeurModale { get; set; }
        int AgeMaximum { get; set; }
        int AgeMinimum { get; set; }
        int Omega { get; set; }

    }

}
