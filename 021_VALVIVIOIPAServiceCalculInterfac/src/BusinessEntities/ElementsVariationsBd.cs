/*
 * Carries the product, coverage and rating criteria used to look up rates, durations and
 * commission data. It is the single argument of ObtenirTauxDurees in ICommissionBdCalcul and
 * ITauxBdCalcul, of IValeursTauxBd.ObtenirValeursTaux and of
 * MettreAJourElementVariationParProduit. It is a mutable set of auto-properties with no
 * validation, so callers set only the criteria they need and leave the rest at their defaults.
 */
using System;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities
{
    public class ElementsVariationsBd
    {
        #region PROPRIÉTÉS

        public string CodeProduit { get; set; }

        public string VersionProduit { get; set; }

        public string TypeDeTaux { get; set; }

        public string CodeTypeDetailVariationProduit { get; set; }

        /// <summary>
        /// Nullable criteria stay null when not supplied, which keeps an unknown age apart from an
        /// age of 0.
        /// </summary>
        public int? Age { get; set; }

        public int? FinPmtDesPrimes { get; set; }

        public DateTime? DateEffectiveCouverture { get; set; }

        public DateTime? DateTarificationCouverture { get; set; }

        /// <summary>
        /// Non-nullable int, so it reads 0 when never set.
        /// </summary>
        public int IndicateurOptionObligatoire { get; set; }

        /// <summary>
        /// Supplementary plans come as two parallel sets of type, plan code and bareme code,
        /// suffixed 1 and 2.
        /// </summary>
        public int TypeCodePlanSupp1 { get; set; }

        public string PlanCodePlanSupp1 { get; set; }

        public string BaremeCodePlanSupp1 { get; set; }

        public int TypeCodePlanSupp2 { get; set; }

        public string PlanCodePlanSupp2 { get; set; }

        public string BaremeCodePlanSupp2 { get; set; }

        public string TypeCommission { get; set; }

        public bool IndicateurRMCPotentiel { get; set; }

        public decimal? MontantCouverture { get; set; }

        public string CodeProduitBase { get; set; }

        public string VersionProduitBase { get; set; }

        #region CODES EVAL 123

        public int? Sexe { get; set; }

        public int? StatutFumeur { get; set; }

        public int? CategorieTaux { get; set; }

        public int? PeriodeIndemnisation { get; set; }

        public int? PeriodeIndemnisationIP { get; set; }

        public int? PeriodeProfessionHabituelle { get; set; }

        public int? PeriodeAttente { get; set; }

        public int? PeriodeAttenteAccident { get; set; }

        public int? ClasseProfessionnelle { get; set; }

        public int? ProvincePreneur { get; set; }

        public int? RabaisCouple { get; set; }

        public int? CodeNbreEnfants { get; set; }

        public int? EV1 { get; set; }

        public int? EV2 { get; set; }

        public int? EV3 { get; set; }

        public int? EV4 { get; set; }

        public int? EV5 { get; set; }

        public int? EV6 { get; set; }

        #endregion CODES EVAL 123

        #endregion PROPRIÉTÉS
    }
}
