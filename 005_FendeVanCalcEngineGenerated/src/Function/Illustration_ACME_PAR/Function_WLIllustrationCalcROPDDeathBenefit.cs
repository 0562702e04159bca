/*
 * Builds a running total of the per-year premium totals and adds it to the total death benefit
 * already held in the premiums dictionary. Annual totals come from TotalPremiumArrayKey. When the
 * premium frequency code is "12", they are rebuilt instead from MonthlyTotalPremiumArrayKey by
 * multiplying each monthly figure by twelve. The cumulative list is stored under
 * ROPDDeathBenefitArrayKey first. It is then added element by element into the list read from
 * TotalDeathBenefitArrayKey, and that list is written back under the same key. The dictionary is
 * changed in place and returned, so earlier steps must have stored the premium and death-benefit
 * lists before this one runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Rate = FendeVan.Engine.Library.Rate.Interface;

using FendeVan.Engine.Library.Rate;

using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no state besides the shared helper; each Execute call works only on the dictionary
    /// passed in.
    /// </summary>
    public static class Function_WLIllustrationCalcROPDDeathBenefit
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and shared by all
        /// calls. It supplies the conversions, dictionary reads and writes, and resizing used in
        /// Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Requires YearsToIllustrateKey, PremiumFrequencyKey, TotalPremiumArrayKey and
        /// TotalDeathBenefitArrayKey in the dictionary, plus MonthlyTotalPremiumArrayKey when the
        /// frequency is "12". The stored lists must be List&lt;double?&gt;, or the casts below
        /// throw InvalidCastException. Every entry read with .Value must be non-null, or
        /// InvalidOperationException is thrown.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> PremiumsDataCollection)
        {
            //START DECLARE
            double DBL_999999999999 = 0;
            Int32 INT_1 = 0;
            double DBL_1 = 0;
            double DBL_0 = 0;
            Int32 INT_0 = 0;
            Int32 INT_NEG_1 = 0;
            double DBL_NEG_1 = 0;
            string checkedID = string.Empty;
            string uncheckedID = string.Empty;
            bool boolean_true = false;
            bool boolean_false = false;
            string Frequency_Annually = string.Empty;
            string Frequency_Monthly = string.Empty;
            Int32 INT_Age_1 = 0;
            Int32 INT_Age_0 = 0;
            string NOT_APPLICABLE = string.Empty;
            double PI = 0;
            Int32 INT_2 = 0;
            string CLEAN_PREFERRED = string.Empty;
            string PREFERRED = string.Empty;
            string CLEAN_STANDARD = string.Empty;
            string STANDARD = string.Empty;
            string PRIMARY_BAND_CLEAN_PREFERRED = string.Empty;
            string PRIMARY_BAND_STANDARD = string.Empty;
            string UNEXPLAINED_EXTRA_BAND = string.Empty;
            string T10 = string.Empty;
            string T10RPB = string.Empty;
            string T15 = string.Empty;
            string T20 = string.Empty;
            string T30 = string.Empty;
            string MALE = string.Empty;
            string FEMALE = string.Empty;
            string AGGREGATE = string.Empty;
            string ANB = string.Empty;
            string INDIVIDUAL = string.Empty;
            string UNISEX = string.Empty;
            string SUBSTANDARD = string.Empty;
            string STR_00 = string.Empty;
            Int32 INT_100 = 0;
            Int32 INT_85 = 0;
            Int32 INT_70 = 0;
            Int32 INT_70_1 = 0;
            Int32 INT_20 = 0;
            Int32 INT_55 = 0;
            Int32 INT_10 = 0;
            Int32 INT_60 = 0;
            Int32 INT_60_1 = 0;
            Int32 INT_70_2 = 0;
            Int32 INT_70_3 = 0;
            Int32 INT_25 = 0;
            Int32 INT_17 = 0;
            Int32 INT_18 = 0;
            Int32 INT_16 = 0;
            Int32 INT_0_1 = 0;
            double DBL_1_035 = 0;
            Int32 INT_8 = 0;
            double DBL_0_09 = 0;
            string TABLE_INGENIUM_BENEFIT_T = string.Empty;
            string TABLE_INGENIUM_BENEFIT_AUXILIARYCOVERAGEBIN = string.Empty;
            string TABLE_INDICATIVE_SOLVE_INPUTS = string.Empty;
            string TABLE_CLIENT_INGENIUM_BENEFIT_BAND_RULE = string.Empty;
            string TABLE_INGENIUM_BENEFIT_TERMCAP = string.Empty;
            string TABLE_INGENIUM_CLIENT_PLAN = string.Empty;
            string TABLE_INGENIUM_BENEFIT_PARTICIPATIONRATETABLECOVERAGERELATIONSHIP = string.Empty;
            string TABLE_INGENIUM_CLIENT_PLAN_COVERAGES = string.Empty;
            string TABLE_INGENIUM_INDIVIDUAL_VALIDVALUES = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_INTERNAL_PADDING_RATE_TABLE = string.Empty;
            string TABLE_SA_PRODUCTPARAMETERS = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_BENEFIT_ORDINARY_LIFE_INSURED = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_BENEFIT_WOL_ELIGIBLE_CAI = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_RPUADDITION_CALCULATOR_WL_YEARTERMONLY_GENERIC = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_BENEFIT_PROTECTION_MATURITY_DATE_TERM_PAIRING = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_BENEFIT_TERM_PROTECTION_PERIOD = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_BENEFIT_TERM_PROTECTION_PERIOD_UT = string.Empty;
            string TABLE_MORT_RATETABLE = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_ILLUSTRATION_PREMIUMS_MODAL_FACTOR = string.Empty;
            string TABLE_TABULARDETAIL = string.Empty;
            string TABLE_SA_RATETABLEPROVIDER = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_BENEFIT_SPECIAL_TREATMENT_TERM10 = string.Empty;
            double DBL_100 = 0;
            string AGENT_RATE = string.Empty;
            string VALIDVALUE1 = string.Empty;
            string VALIDVALUE2 = string.Empty;
            string VALIDVALUE3 = string.Empty;
            string VALIDVALUE4 = string.Empty;
            string VALIDVALUE5 = string.Empty;
            Int32 count = 0;
            // These lists start empty, and each is reassigned below before its entries are read.
            var TotalPremiumArray = new List<System.Nullable<double>> ();
            var MonthlyTotalPremiumArray = new List<System.Nullable<double>> ();
            // Anniversary_Year_CTV carries the running total across years and RPU_Year_CTV holds
            // the current year's premium; both are set to zero again just before the loop.
            double Anniversary_Year_CTV = 0;
            double RPU_Year_CTV = 0;
            // Shared index for the two element-by-element loops, the monthly conversion and the
            // final sum.
            int dindex = 0;
            var ROPDDeathBenefit = new List<System.Nullable<double>> ();
            var TotalDeathBenefit = new List<System.Nullable<double>> ();
            // Count, capitalised, is the index of the year loop. It is a separate variable from
            // count, which holds the number of years, because C# names are case-sensitive.
            var Count = AsHelper.ToInt (0);
            //END DECLARE
            /* Start Parameter variable assignment*/
            DBL_999999999999 = AsHelper.ToDouble (999999999999L);
            INT_1 = AsHelper.ToInt (1);
            DBL_1 = AsHelper.ToDouble (1);
            DBL_0 = AsHelper.ToDouble (0);
            INT_0 = AsHelper.ToInt (0);
            INT_NEG_1 = AsHelper.ToInt (-1);
            DBL_NEG_1 = AsHelper.ToDouble (-1);
            checkedID = Convert.ToString ("CHECKED");
            uncheckedID = Convert.ToString ("UNCHECKED");
            boolean_true = AsHelper.ToBool (true);
            boolean_false = AsHelper.ToBool (false);
            Frequency_Annually = Convert.ToString ("01");
            Frequency_Monthly = Convert.ToString ("00");
            INT_Age_1 = AsHelper.ToInt (1);
            INT_Age_0 = AsHelper.ToInt (0);
            NOT_APPLICABLE = Convert.ToString ("NA");
            PI = AsHelper.ToDouble (3.141592);
            INT_2 = AsHelper.ToInt (2);
            CLEAN_PREFERRED = Convert.ToString ("01");
            PREFERRED = Convert.ToString ("02");
            CLEAN_STANDARD = Convert.ToString ("01");
            STANDARD = Convert.ToString ("03");
            PRIMARY_BAND_CLEAN_PREFERRED = Convert.ToString ("01");
            PRIMARY_BAND_STANDARD = Convert.ToString ("12");
            UNEXPLAINED_EXTRA_BAND = Convert.ToString ("99");
            T10 = Convert.ToString ("T10");
            T10RPB = Convert.ToString ("T10RPB");
            T15 = Convert.ToString ("T15");
            T20 = Convert.ToString ("T20");
            T30 = Convert.ToString ("T30");
            MALE = Convert.ToString ("01");
            FEMALE = Convert.ToString ("02");
            AGGREGATE = Convert.ToString ("03");
            ANB = Convert.ToString ("01");
            INDIVIDUAL = Convert.ToString ("03");
            UNISEX = Convert.ToString ("02");
            SUBSTANDARD = Convert.ToString ("04");
            STR_00 = Convert.ToString ("00");
            INT_100 = AsHelper.ToInt (100);
            INT_85 = AsHelper.ToInt (85);
            INT_70 = AsHelper.ToInt (70);
            INT_70_1 = AsHelper.ToInt (70);
            INT_20 = AsHelper.ToInt (20);
            INT_55 = AsHelper.ToInt (55);
            INT_10 = AsHelper.ToInt (10);
            INT_60 = AsHelper.ToInt (60);
            INT_60_1 = AsHelper.ToInt (60);
            INT_70_2 = AsHelper.ToInt (70);
            INT_70_3 = AsHelper.ToInt (70);
            INT_25 = AsHelper.ToInt (25);
            INT_17 = AsHelper.ToInt (17);
            INT_18 = AsHelper.ToInt (18);
            INT_16 = AsHelper.ToInt (16);
            INT_0_1 = AsHelper.ToInt (0);
            DBL_1_035 = AsHelper.ToDouble (1.035);
            INT_8 = AsHelper.ToInt (8);
            DBL_0_09 = AsHelper.ToDouble (0.09);
            TABLE_INGENIUM_BENEFIT_T = Convert.ToString ("37");
            TABLE_INGENIUM_BENEFIT_AUXILIARYCOVERAGEBIN = Convert.ToString ("01");
            TABLE_INDICATIVE_SOLVE_INPUTS = Convert.ToString ("35");
            TABLE_CLIENT_INGENIUM_BENEFIT_BAND_RULE = Convert.ToString ("20");
            TABLE_INGENIUM_BENEFIT_TERMCAP = Convert.ToString ("07");
            TABLE_INGENIUM_CLIENT_PLAN = Convert.ToString ("00");
            TABLE_INGENIUM_BENEFIT_PARTICIPATIONRATETABLECOVERAGERELATIONSHIP = Convert.ToString ("01");
            TABLE_INGENIUM_CLIENT_PLAN_COVERAGES = Convert.ToString ("02");
            TABLE_INGENIUM_INDIVIDUAL_VALIDVALUES = Convert.ToString ("00");
            TABLE_INGENIUMCLIENTRULES_INTERNAL_PADDING_RATE_TABLE = Convert.ToString ("01");
            TABLE_SA_PRODUCTPARAMETERS = Convert.ToString ("02");
            TABLE_INGENIUMCLIENTRULES_BENEFIT_ORDINARY_LIFE_INSURED = Convert.ToString ("00");
            TABLE_INGENIUMCLIENTRULES_BENEFIT_WOL_ELIGIBLE_CAI = Convert.ToString ("04");
            TABLE_INGENIUMCLIENTRULES_RPUADDITION_CALCULATOR_WL_YEARTERMONLY_GENERIC = Convert.ToString ("71");
            TABLE_INGENIUMCLIENTRULES_BENEFIT_PROTECTION_MATURITY_DATE_TERM_PAIRING = Convert.ToString ("34");
            TABLE_INGENIUMCLIENTRULES_BENEFIT_TERM_PROTECTION_PERIOD = Convert.ToString ("01");
            TABLE_INGENIUMCLIENTRULES_BENEFIT_TERM_PROTECTION_PERIOD_UT = Convert.ToString ("02");
            TABLE_MORT_RATETABLE = Convert.ToString ("03");
            TABLE_INGENIUMCLIENTRULES_ILLUSTRATION_PREMIUMS_MODAL_FACTOR = Convert.ToString ("04");
            TABLE_TABULARDETAIL = Convert.ToString ("04");
            TABLE_SA_RATETABLEPROVIDER = Convert.ToString ("22");
            TABLE_INGENIUMCLIENTRULES_BENEFIT_SPECIAL_TREATMENT_TERM10 = Convert.ToString ("34");
            AGENT_RATE = Convert.ToString ("75");
            VALIDVALUE1 = Convert.ToString ("76");
            VALIDVALUE2 = Convert.ToString ("77");
            VALIDVALUE3 = Convert.ToString ("78");
            VALIDVALUE4 = Convert.ToString ("08");
            VALIDVALUE5 = Convert.ToString ("80");
            AGENT_RATE = Convert.ToString ("71");
            DBL_100 = AsHelper.ToDouble (100);
            VALIDVALUE1 = Convert.ToString ("01");
            VALIDVALUE2 = Convert.ToString ("02");
            VALIDVALUE3 = Convert.ToString ("03");
            VALIDVALUE1 = Convert.ToString ("01");
            VALIDVALUE2 = Convert.ToString ("02");
            VALIDVALUE3 = Convert.ToString ("03");
            VALIDVALUE4 = Convert.ToString ("04");
            VALIDVALUE5 = Convert.ToString ("05");
            VALIDVALUE1 = Convert.ToString ("52");
            VALIDVALUE2 = Convert.ToString ("53");
            VALIDVALUE3 = Convert.ToString ("520");
            VALIDVALUE4 = Convert.ToString ("530");
            VALIDVALUE1 = Convert.ToString ("161");
            VALIDVALUE2 = Convert.ToString ("162");
            VALIDVALUE3 = Convert.ToString ("163");
            VALIDVALUE4 = Convert.ToString ("164");
            VALIDVALUE5 = Convert.ToString ("1618");
            VALIDVALUE1 = Convert.ToString ("06");
            VALIDVALUE2 = Convert.ToString ("07");
            VALIDVALUE3 = Convert.ToString ("08");
            VALIDVALUE4 = Convert.ToString ("09");
            /* End DataSource variable assignment*/
            /* Start Local variable assignment*/
            count = AsHelper.ToInt (AsHelper.ItemAtIndex (PremiumsDataCollection, "YearsToIllustrateKey"));
            TotalPremiumArray = new List<System.Nullable<double>> (AsHelper.ToInt (count));
            TotalPremiumArray.AddRange (Enumerable.Repeat (new double? (0), AsHelper.ToInt (count)));
            // The cast replaces the zero-filled list built just above, so the premiums used are
            // the ones stored earlier under TotalPremiumArrayKey. A null stored value leaves
            // TotalPremiumArray null.
            TotalPremiumArray = (List<System.Nullable<double>>) AsHelper.ItemAtIndex (PremiumsDataCollection, "TotalPremiumArrayKey");
            var PremiumFrequency = Convert.ToString (AsHelper.ItemAtIndex (PremiumsDataCollection, "PremiumFrequencyKey"));
            // The frequency code is compared by ordinal string equality with "12", the value held
            // in PRIMARY_BAND_STANDARD. Any other code, including null, keeps the annual totals
            // exactly as stored.
            if (PremiumFrequency == PRIMARY_BAND_STANDARD) {
                MonthlyTotalPremiumArray = new List<System.Nullable<double>> (AsHelper.ToInt (count));
                MonthlyTotalPremiumArray.AddRange (Enumerable.Repeat (new double? (0), AsHelper.ToInt (count)));
                // As with the annual list, the cast replaces the zero-filled list, so the monthly
                // figures come from the dictionary.
                MonthlyTotalPremiumArray = (List<System.Nullable<double>>) AsHelper.ItemAtIndex (PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");
                // TotalPremiumArray is resized against GetMinLength of the monthly list before the
                // loop. The loop then runs over TotalPremiumArray.Count and reads the monthly list
                // at the same positions.
                AsHelper.Resize (ref TotalPremiumArray, AsHelper.GetMinLength (new System.Collections.IList [] {MonthlyTotalPremiumArray}));
                for (dindex = 0; dindex < TotalPremiumArray.Count; dindex++) {
                    // Each annual entry becomes the monthly figure times twelve, so a monthly
                    // total of 45.50 gives 546 for that year.
                    TotalPremiumArray [dindex] = MonthlyTotalPremiumArray [dindex].Value * 12;
                }
            }

            // Pre-filled with count zeros so that every year index in the loop below can be
            // assigned directly.
            ROPDDeathBenefit = new List<System.Nullable<double>> (AsHelper.ToInt (count));
            ROPDDeathBenefit.AddRange (Enumerable.Repeat (new double? (0), AsHelper.ToInt (count)));
            Anniversary_Year_CTV = DBL_0;
            RPU_Year_CTV = DBL_0;
            // Each year adds that year's premium to the running total and stores the new total, so
            // premiums of 1000, 1000 and 1200 give 1000, 2000 and 3200. The loop runs count times
            // and reads TotalPremiumArray through ItemAtIndex at the same index.
            for (Count = AsHelper.ToInt (0); Count < count; Count++) {
                var index = Count;
                RPU_Year_CTV = AsHelper.ToDouble (AsHelper.ItemAtIndex (TotalPremiumArray, index));
                Anniversary_Year_CTV = Anniversary_Year_CTV + RPU_Year_CTV;
                ROPDDeathBenefit [index] = Anniversary_Year_CTV;
            }
            // Stored before the totals are combined, so the cumulative list is kept under its own
            // key as well as being added into the total.
            AsHelper.CollectionSetValue (PremiumsDataCollection, "ROPDDeathBenefitArrayKey", ROPDDeathBenefit);
            TotalDeathBenefit = new List<System.Nullable<double>> (AsHelper.ToInt (count));
            TotalDeathBenefit.AddRange (Enumerable.Repeat (new double? (0), AsHelper.ToInt (count)));
            // As with the premiums, the cast replaces the zero-filled list, so the death benefits
            // already stored are the starting values for the sum.
            TotalDeathBenefit = (List<System.Nullable<double>>) AsHelper.ItemAtIndex (PremiumsDataCollection, "TotalDeathBenefitArrayKey");
            // Resized against GetMinLength of both lists. The loop then runs over
            // TotalDeathBenefit.Count and indexes ROPDDeathBenefit at the same positions.
            AsHelper.Resize (ref TotalDeathBenefit, AsHelper.GetMinLength (new System.Collections.IList [] {TotalDeathBenefit, ROPDDeathBenefit}));
            for (dindex = 0; dindex < TotalDeathBenefit.Count; dindex++) {
                // Each year's death benefit gains the cumulative premium for that year: totals of
                // 50000, 50000 and 50000 with cumulative premiums of 1000, 2000 and 3200 become
                // 51000, 52000 and 53200.
                TotalDeathBenefit [dindex] = TotalDeathBenefit [dindex].Value + ROPDDeathBenefit [dindex].Value;
            }
            // The summed list is written back under the key it was read from. Running this step
            // twice on one dictionary would therefore add the cumulative premiums twice.
            AsHelper.CollectionSetValue (PremiumsDataCollection, "TotalDeathBenefitArrayKey", TotalDeathBenefit);
            // Returns the same dictionary instance that was passed in, now also holding the
            // updated death-benefit lists.
            return PremiumsDataCollection;
        }
    }
}
