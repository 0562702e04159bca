/*
 * Seeds a dividend-illustration working collection with zero-filled per-year arrays and starting
 * scalar values before any year-by-year calculation runs. The single method reads the illustration
 * length from the premiums collection and builds one list per tracked quantity, sized to that
 * length. It writes each list into the dividends collection under its own string key, then returns
 * that same dictionary. Requested withdrawals are the one exception: they are taken as-is from the
 * dividends input collection rather than built here. The premiums collection must already hold the
 * length before this runs, because every array size depends on it.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    using FendeVan.CalcEngine.Generated.Function;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ninject;
    using FendeVan.Engine.Library.Helpers.Interface;

    /// <summary>
    /// Holds no per-call state; its only static member is the shared helper. Execute works only on
    /// the dictionaries passed to it, so one call for one illustration leaves nothing behind that a
    /// later call for another illustration could see.
    /// </summary>
    public static class Function_WLIllustrationInitDividendArrays
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialised. Every
        /// conversion, dictionary read and dictionary write in Execute goes through this instance.
        /// If resolution throws, the exception surfaces as a TypeInitializationException on first
        /// use of the class, and every later call fails the same way.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        
        /// <summary>
        /// Fills DividendsDataCollection in place and returns it. PremiumsDataCollection must hold
        /// YearsToIllustrateKey, and DividendsInputDataCollection must hold
        /// RequestedWithdrawalsArrayKey as a List&lt;double?&gt;. The writes run in a fixed order,
        /// with the length read first. If a helper call or the withdrawals cast throws partway
        /// through, the keys written before that point stay in the dictionary, because nothing is
        /// rolled back.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> Execute( FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> DividendsDataCollection,System.Collections.Generic.Dictionary<string, object> DividendsInputDataCollection,System.Collections.Generic.Dictionary<string, object> PremiumsDataCollection)
        {

            // Code strings are declared empty here and get their text in the assignment block
            // further down. The value a name carries is found there, not here.
            string li_ts100 = string.Empty;
            string li_ts90 = string.Empty;
            string li_ts80 = string.Empty;
            string li_ts70 = string.Empty;
            string li_lapse_7pay = string.Empty;
            string li_lapse_f7pay = string.Empty;
            string li_guartee = string.Empty;
            string li_T10 = string.Empty;
            string li_T10RPB = string.Empty;
            string li_T15 = string.Empty;
            string li_T20 = string.Empty;
            string li_T30 = string.Empty;
            string li_basic_age_based = string.Empty;
            string li_basic_fixed_age = string.Empty;
            string li_basic_mortality_age = string.Empty;
            string li_risk_band_age = string.Empty;
            string li_risk_band_mortality = string.Empty;
            string li_risk_band = string.Empty;
            string li_risk_custom = string.Empty;
            string li_risk_none = string.Empty;
            // Integer settings start at zero and get their values in the assignment block below.
            // Reading one between here and there would give 0.
            int gi_ts100 = 0;
            int gi_ts90 = 0;
            int gi_ts80 = 0;
            int gi_ts70 = 0;
            int gi_lapse_7pay = 0;
            int gi_lapse_f7pay = 0;
            int gi_guartee = 0;
            int gi_T10 = 0;
            int gi_T10RPB = 0;
            int gi_T15 = 0;
            int gi_T20 = 0;
            int gi_T30 = 0;
            int gi_basic_age_based = 0;
            int gi_basic_fixed_age = 0;
            int gi_basic_mortality_age = 0;
            int gi_risk_band_age = 0;
            double gd_100 = 0.00000;
            int gi_1035_premium = 0;
            double gd_max_annual_plus_prem = 0.00000;
            string li_security_insured_age_based = string.Empty;
            string li_security_account_value_based = string.Empty;
            string li_security_csv_based = string.Empty;
            string li_security_mortality_based = string.Empty;
            string li_security_bank_standard = string.Empty;
            string li_security_bank_enhanced = string.Empty;
            string li_option_code_1 = string.Empty;
            string li_option_code_2 = string.Empty;
            string li_option_code_3 = string.Empty;
            string li_option_code_4 = string.Empty;
            string li_option_code_5 = string.Empty;
            string li_option_code_6 = string.Empty;
            string li_option_code_7 = string.Empty;
            string li_option_code_8 = string.Empty;
            string li_option_code_9 = string.Empty;
            string li_option_code_10 = string.Empty;
            string li_option_code_11 = string.Empty;
            string li_option_code_12 = string.Empty;
            string li_option_code_13 = string.Empty;
            string li_option_code_14 = string.Empty;
            string li_option_code_15 = string.Empty;
            string li_option_code_16 = string.Empty;
            string li_option_code_17 = string.Empty;
            string li_option_code_18 = string.Empty;
            string li_option_code_19 = string.Empty;
            string li_option_code_20 = string.Empty;
            string li_option_code_21 = string.Empty;
            string li_option_code_22 = string.Empty;
            string li_option_code_23 = string.Empty;
            double gd_100P = 0.00000;
            string li_selection_code_1 = string.Empty;
            string li_selection_code_2 = string.Empty;
            string li_selection_code_3 = string.Empty;
            string li_selection_code_4 = string.Empty;
            string li_selection_code_5 = string.Empty;
            string li_selection_code_6 = string.Empty;
            string li_selection_code_7 = string.Empty;
            string li_selection_code_8 = string.Empty;
            string li_product_code_1 = string.Empty;
            string li_product_code_2 = string.Empty;
            string li_product_code_3 = string.Empty;
            string li_product_code_4 = string.Empty;
            string li_product_code_5 = string.Empty;
            string li_product_code_6 = string.Empty;
            string li_product_code_7 = string.Empty;
            string li_product_code_8 = string.Empty;
            string li_product_code_9 = string.Empty;
            string li_product_code_10 = string.Empty;
            string li_product_code_11 = string.Empty;
            string li_product_code_12 = string.Empty;
            string li_product_code_13 = string.Empty;
            string ls_CHECKED = string.Empty;
            string ls_UNCHECKED = string.Empty;
            // Both flags start as false. gb_TRUE only changes once its assignment below runs, so
            // neither should be read before that point.
            bool gb_TRUE = false;
            bool gb_FALSE = false;
            string li_internal_csv = string.Empty;
            string li_internal_chargewaiver = string.Empty;
            int gi_1 = 0;
            int gi_0 = 0;
            string ls_NA = string.Empty;
            double gd_PI = 0.00000;
            int gi_2 = 0;
            double gd_300000 = 0.00000;
            int gi_step = 0;
            double gd_20000 = 0.00000;
            double gd_0 = 0.00000;
            // gi_length keeps its zero after assignment and is read once, as the fill value for
            // every entry of the premium trigger array.
            int gi_length = 0;
            int gi_MINUS1 = 0;
            double gd_MINUS1 = 0.00000;
            // Illustration length N. It stays 0 until it is read from the premiums collection, and
            // every per-year array below is sized from it.
            int gi_YearsToIllustrate = 0;
            // Each list starts as an empty instance and is replaced by a new, pre-sized list
            // before it is stored. The dividends collection never receives these first instances.
            System.Collections.Generic.List<System.Nullable<double>> gaa_CashArray = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_pua_div = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_total_div = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_plus_prem = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_PUAPlusPremium = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_BOYPUA = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_DividendOfDeposit = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_PremiumBilled = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_PremiumPaidByDividend = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_BOY_PUA_CSV = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_PUA_CSV = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_EnhanceCSV = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_DepositCSV = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_PUA_DB = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_Enhance_DB = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_Deposit_DB = new System.Collections.Generic.List<System.Nullable<double>>();
            // Integer lists hold whole-number markers per year, unlike the double arrays around
            // them. Further down the premium trigger is filled from gi_length and the lapse
            // trigger from gi_1.
            System.Collections.Generic.List<System.Nullable<int>> gia_premium_trigger = new System.Collections.Generic.List<System.Nullable<int>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_plus_payment_with_offset = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TotalAnnualizedPremium = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TotalDeathBenefit = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_rpu_amount = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TotalNAAR = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TotalNCPIAmount = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_ACB = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_CDA = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_bal = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_PolicyLoans = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TaxableLoans = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TaxOnLoans = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_AfterTaxLoans = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_LoanInterest = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_AccumulatedLoans = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_requestedWD = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_MaxWD = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_WD = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TaxableWD = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TaxOnWd = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_AfterTaxWd = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_CSV = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TaxableCSV = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TaxOnCSV = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_AfterTaxCSV = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_CSV_Increase = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_Taxable_Dividend = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TaxOnDividends = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TaxOnDep = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_IRR_DB = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TaxablePolicyGains = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TaxableLoanGains = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TaxableWithdrawalGains = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> gaa_TaxableDividendGains = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<int>> gia_lapseTrigger = new System.Collections.Generic.List<System.Nullable<int>>();

            // Convert.ToString on a string literal returns that same text, so each code is just
            // the literal shown. The values are not unique across names: li_ts100, li_ts80 and
            // li_lapse_7pay all hold "01". A comparison against one of them therefore also matches
            // input equal to the others.
            li_ts100 = System.Convert.ToString("01");
            li_ts90 = System.Convert.ToString("02");
            li_ts80 = System.Convert.ToString("01");
            li_ts70 = System.Convert.ToString("03");
            li_lapse_7pay = System.Convert.ToString("01");
            li_lapse_f7pay = System.Convert.ToString("12");
            li_guartee = System.Convert.ToString("99");
            li_T10 = System.Convert.ToString("T10");
            li_T10RPB = System.Convert.ToString("T10RPB");
            li_T15 = System.Convert.ToString("T15");
            li_T20 = System.Convert.ToString("T20");
            li_T30 = System.Convert.ToString("T30");
            // Within each family the codes differ, but the same text recurs across families. For
            // example, "01" is held by li_basic_age_based and by li_risk_band_age. Which family a
            // code belongs to depends on the name it is compared against, not on its text.
            li_basic_age_based = System.Convert.ToString("01");
            li_basic_fixed_age = System.Convert.ToString("02");
            li_basic_mortality_age = System.Convert.ToString("03");
            li_risk_band_age = System.Convert.ToString("01");
            li_risk_band_mortality = System.Convert.ToString("03");
            li_risk_band = System.Convert.ToString("02");
            li_risk_custom = System.Convert.ToString("04");
            li_risk_none = System.Convert.ToString("00");
            // Numeric settings pass through AsHelper.ToInt, so each holds whatever that helper
            // returns for its literal. Several share a literal: 70 for gi_ts80, gi_ts70, gi_T15
            // and gi_T20, and 60 for gi_T10 and gi_T10RPB.
            gi_ts100 = AsHelper.ToInt(100);
            gi_ts90 = AsHelper.ToInt(85);
            gi_ts80 = AsHelper.ToInt(70);
            gi_ts70 = AsHelper.ToInt(70);
            gi_lapse_7pay = AsHelper.ToInt(20);
            gi_lapse_f7pay = AsHelper.ToInt(55);
            gi_guartee = AsHelper.ToInt(10);
            gi_T10 = AsHelper.ToInt(60);
            gi_T10RPB = AsHelper.ToInt(60);
            gi_T15 = AsHelper.ToInt(70);
            gi_T20 = AsHelper.ToInt(70);
            gi_T30 = AsHelper.ToInt(25);
            gi_basic_age_based = AsHelper.ToInt(17);
            gi_basic_fixed_age = AsHelper.ToInt(18);
            gi_basic_mortality_age = AsHelper.ToInt(16);
            gi_risk_band_age = AsHelper.ToInt(0);
            gd_100 = AsHelper.ToDouble(1.035);
            gi_1035_premium = AsHelper.ToInt(8);
            gd_max_annual_plus_prem = AsHelper.ToDouble(0.09);
            // Security codes are text, so leading zeros survive: "07" and "7" are different
            // strings. "00" is a distinct non-empty code, not an absent value.
            li_security_insured_age_based = System.Convert.ToString("37");
            li_security_account_value_based = System.Convert.ToString("01");
            li_security_csv_based = System.Convert.ToString("35");
            li_security_mortality_based = System.Convert.ToString("20");
            li_security_bank_standard = System.Convert.ToString("07");
            li_security_bank_enhanced = System.Convert.ToString("00");
            // Option code text repeats across numbers. "01", "02" and "04" each appear three
            // times, and "00", "34" and "71" twice; option codes 8 and 23 both hold "71". Only the
            // numbered suffix in the name separates them.
            li_option_code_1 = System.Convert.ToString("01");
            li_option_code_2 = System.Convert.ToString("02");
            li_option_code_3 = System.Convert.ToString("00");
            li_option_code_4 = System.Convert.ToString("01");
            li_option_code_5 = System.Convert.ToString("02");
            li_option_code_6 = System.Convert.ToString("00");
            li_option_code_7 = System.Convert.ToString("04");
            li_option_code_8 = System.Convert.ToString("71");
            li_option_code_9 = System.Convert.ToString("34");
            li_option_code_10 = System.Convert.ToString("01");
            li_option_code_11 = System.Convert.ToString("02");
            li_option_code_12 = System.Convert.ToString("03");
            li_option_code_13 = System.Convert.ToString("04");
            li_option_code_14 = System.Convert.ToString("04");
            li_option_code_15 = System.Convert.ToString("22");
            li_option_code_16 = System.Convert.ToString("34");
            li_option_code_17 = System.Convert.ToString("75");
            li_option_code_18 = System.Convert.ToString("76");
            li_option_code_19 = System.Convert.ToString("77");
            li_option_code_20 = System.Convert.ToString("78");
            li_option_code_21 = System.Convert.ToString("08");
            li_option_code_22 = System.Convert.ToString("80");
            li_option_code_23 = System.Convert.ToString("71");
            gd_100P = AsHelper.ToDouble(100);
            // Selection codes 4 to 6 reuse the text of codes 1 to 3, "01" to "03". Code 7 ("04")
            // and code 8 ("05") are the only new values in this family.
            li_selection_code_1 = System.Convert.ToString("01");
            li_selection_code_2 = System.Convert.ToString("02");
            li_selection_code_3 = System.Convert.ToString("03");
            li_selection_code_4 = System.Convert.ToString("01");
            li_selection_code_5 = System.Convert.ToString("02");
            li_selection_code_6 = System.Convert.ToString("03");
            li_selection_code_7 = System.Convert.ToString("04");
            li_selection_code_8 = System.Convert.ToString("05");
            // Product codes are held as text. "52", "520" and "1618" are unrelated values rather
            // than numbers of different size, and "06" to "09" keep their leading zero.
            li_product_code_1 = System.Convert.ToString("52");
            li_product_code_2 = System.Convert.ToString("53");
            li_product_code_3 = System.Convert.ToString("520");
            li_product_code_4 = System.Convert.ToString("530");
            li_product_code_5 = System.Convert.ToString("161");
            li_product_code_6 = System.Convert.ToString("162");
            li_product_code_7 = System.Convert.ToString("163");
            li_product_code_8 = System.Convert.ToString("164");
            li_product_code_9 = System.Convert.ToString("1618");
            li_product_code_10 = System.Convert.ToString("06");
            li_product_code_11 = System.Convert.ToString("07");
            li_product_code_12 = System.Convert.ToString("08");
            li_product_code_13 = System.Convert.ToString("09");
            // The checked and unchecked markers are upper-case literals. A C# == comparison on
            // strings is ordinal and case-sensitive, so "checked" would not match ls_CHECKED.
            ls_CHECKED = System.Convert.ToString("CHECKED");
            ls_UNCHECKED = System.Convert.ToString("UNCHECKED");
            // The flag pair goes through AsHelper.ToBool. gb_FALSE is the value written to every
            // boolean key seeded into the dividends collection below.
            gb_TRUE = AsHelper.ToBool(true);
            gb_FALSE = AsHelper.ToBool(false);
            li_internal_csv = System.Convert.ToString("01");
            li_internal_chargewaiver = System.Convert.ToString("00");
            // gi_1, set from the literal 1, becomes the fill value of the lapse trigger array.
            // gi_0 and gi_2 are set alongside it from 0 and 2.
            gi_1 = AsHelper.ToInt(1);
            gi_0 = AsHelper.ToInt(0);
            // ls_NA is the two-letter text "NA", a real non-empty string and not a null or empty
            // marker.
            ls_NA = System.Convert.ToString("NA");
            gd_PI = AsHelper.ToDouble(3.141592);
            gi_2 = AsHelper.ToInt(2);
            gd_300000 = AsHelper.ToDouble(999999999999);
            gi_step = AsHelper.ToInt(1);
            gd_20000 = AsHelper.ToDouble(1);
            // gd_0 is the fill value for every double array built here and the starting value of
            // each scalar amount key. Changing it changes every seeded year of every array at
            // once.
            gd_0 = AsHelper.ToDouble(0);
            gi_length = AsHelper.ToInt(0);
            gi_MINUS1 = AsHelper.ToInt(-1);
            gd_MINUS1 = AsHelper.ToDouble(-1);
            // N comes from the premiums collection, not the input collection, so premium setup
            // must run first. If that entry converts to 25, most arrays below get 25 entries and
            // the beginning-of-year PUA array gets 26. A negative N makes the List capacity
            // constructor throw ArgumentOutOfRangeException before anything is stored. An N of 0
            // gives empty arrays, apart from a one-entry beginning-of-year PUA array.
            gi_YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection,"YearsToIllustrateKey" ));
            // The capacity argument only reserves space; Count is still 0 after construction.
            // Indexing the list at this point would throw ArgumentOutOfRangeException.
            gaa_CashArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            // AddRange of N copies of 0.0 makes indices 0 to N-1 readable and writable. The
            // entries are zero, not null, so a consumer can add to them directly. The same
            // construct-then-fill pair repeats for each array below.
            gaa_CashArray.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            // Stored under the literal key CashArrayKey. Keys are plain strings with no shared
            // constant in this file, so renaming one here changes which entry a lookup by the old
            // text finds.
            AsHelper.CollectionSetValue(DividendsDataCollection,"CashArrayKey" ,gaa_CashArray);
            gaa_pua_div = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_pua_div.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            // Each array, including the PUA dividend and total dividend arrays, gets its own new
            // list instance. Writing a year in one does not change the same year in another here.
            AsHelper.CollectionSetValue(DividendsDataCollection,"PUADividendAmountArrayKey" ,gaa_pua_div);
            gaa_total_div = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_total_div.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TotalDividendAmountArrayKey" ,gaa_total_div);
            gaa_plus_prem = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_plus_prem.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"PlusPremiumArrayKey" ,gaa_plus_prem);
            gaa_PUAPlusPremium = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_PUAPlusPremium.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"PUAPlusPremiumArrayKey" ,gaa_PUAPlusPremium);
            // Unlike its neighbours, this array gets N + 1 entries, indices 0 to N. With N = 25 it
            // holds 26 zeros, so index 25 is valid here but out of range in the 25-entry arrays.
            gaa_BOYPUA = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate + 1));
            gaa_BOYPUA.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate + 1)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"BOYTotalPUAArrayKey" ,gaa_BOYPUA);
            // TotalPUAKey is a single amount, not an array, and is seeded with gd_0.
            AsHelper.CollectionSetValue(DividendsDataCollection,"TotalPUAKey" ,gd_0);
            gaa_DividendOfDeposit = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_DividendOfDeposit.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"DividendOfDepositArrayKey" ,gaa_DividendOfDeposit);
            // The deposit dividend is seeded twice: once as a per-year array and once as a single
            // scalar key starting at gd_0. The two are written independently.
            AsHelper.CollectionSetValue(DividendsDataCollection,"DividendOfDepositKey" ,gd_0);
            gaa_PremiumBilled = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_PremiumBilled.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"PremiumBilledArrayKey" ,gaa_PremiumBilled);
            gaa_PremiumPaidByDividend = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_PremiumPaidByDividend.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"PremiumPaidByDividendArrayKey" ,gaa_PremiumPaidByDividend);
            // This beginning-of-year PUA cash-value array has N entries. That differs from the N +
            // 1 entries of the beginning-of-year PUA array above, so the same year index can be
            // valid in one and not the other.
            gaa_BOY_PUA_CSV = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_BOY_PUA_CSV.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"BOY_PUA_CSVArrayKey" ,gaa_BOY_PUA_CSV);
            gaa_PUA_CSV = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_PUA_CSV.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"PUA_CSVArrayKey" ,gaa_PUA_CSV);
            gaa_EnhanceCSV = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_EnhanceCSV.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"EnhanceCSVArrayKey" ,gaa_EnhanceCSV);
            gaa_DepositCSV = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_DepositCSV.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"DepositCSVArrayKey" ,gaa_DepositCSV);
            gaa_PUA_DB = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_PUA_DB.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"PUADeathBenefitArrayKey" ,gaa_PUA_DB);
            gaa_Enhance_DB = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_Enhance_DB.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"EnhanceDeathBenefitArrayKey" ,gaa_Enhance_DB);
            gaa_Deposit_DB = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_Deposit_DB.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"DepositDeathBenefitArrayKey" ,gaa_Deposit_DB);
            // The premium trigger is a List<int?> filled with gi_length, giving N zeros. It is the
            // one array seeded from gi_length instead of gd_0, and its entries are ints, so it
            // cannot be read as a List<double?>.
            gia_premium_trigger = new System.Collections.Generic.List<int?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gia_premium_trigger.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<int>(gi_length),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"PremiumTriggerArrayKey" ,gia_premium_trigger);
            gaa_plus_payment_with_offset = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_plus_payment_with_offset.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"PlusPaymentWithOffsetArrayKey" ,gaa_plus_payment_with_offset);
            gaa_TotalAnnualizedPremium = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TotalAnnualizedPremium.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TotalAnnualizedPremiumArrayKey" ,gaa_TotalAnnualizedPremium);
            gaa_TotalDeathBenefit = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TotalDeathBenefit.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TotalDeathBenefitArrayKey" ,gaa_TotalDeathBenefit);
            gaa_rpu_amount = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_rpu_amount.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"RPUAmountArrayKey" ,gaa_rpu_amount);
            gaa_TotalNAAR = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TotalNAAR.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TotalNAARArrayKey" ,gaa_TotalNAAR);
            gaa_TotalNCPIAmount = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TotalNCPIAmount.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TotalNCPIAmountArrayKey" ,gaa_TotalNCPIAmount);
            gaa_ACB = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_ACB.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"ACBArrayKey" ,gaa_ACB);
            gaa_CDA = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_CDA.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"CDAArrayKey" ,gaa_CDA);
            // Each loan array (balance, loans, taxable, tax, after-tax, interest, accumulated)
            // holds N zeros. The balance list is stored under LoanBalanceArrayKey and the interest
            // list under InterestOnLoansArrayKey. Lookups use the key text, not the variable name.
            gaa_bal = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_bal.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"LoanBalanceArrayKey" ,gaa_bal);
            gaa_PolicyLoans = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_PolicyLoans.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"PolicyLoansArrayKey" ,gaa_PolicyLoans);
            gaa_TaxableLoans = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TaxableLoans.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxableLoansArrayKey" ,gaa_TaxableLoans);
            gaa_TaxOnLoans = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TaxOnLoans.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxOnLoansArrayKey" ,gaa_TaxOnLoans);
            gaa_AfterTaxLoans = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_AfterTaxLoans.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"AfterTaxLoansArrayKey" ,gaa_AfterTaxLoans);
            gaa_LoanInterest = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_LoanInterest.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"InterestOnLoansArrayKey" ,gaa_LoanInterest);
            gaa_AccumulatedLoans = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_AccumulatedLoans.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"AccumulatedLoansArrayKey" ,gaa_AccumulatedLoans);
            // Built with capacity 0 and no entries, then replaced on the next line. The stored
            // withdrawals come from the input collection, not from this list.
            gaa_requestedWD = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
            gaa_requestedWD.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(0),AsHelper.ToInt(0)));
            // Requested withdrawals are used as supplied, through an explicit cast. A stored
            // object of any other type, such as a List<double>, throws InvalidCastException. A
            // null reference passes the cast and would be stored as null. The list's length is
            // whatever the input holds, not N.
            gaa_requestedWD = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(DividendsInputDataCollection,"RequestedWithdrawalsArrayKey" );
            // Stored under BasisRequestedWithdrawalsArrayKey, a different key from the one it was
            // read under. The dividends collection and the input collection each keep their own
            // entry.
            AsHelper.CollectionSetValue(DividendsDataCollection,"BasisRequestedWithdrawalsArrayKey" ,gaa_requestedWD);
            // Maximum and actual withdrawal arrays are new zero-filled lists of length N, unlike
            // the requested list. With N = 25 and a 10-entry request list, the requested array is
            // shorter, so year 12 is valid in these arrays but not in the requested one.
            gaa_MaxWD = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_MaxWD.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"MaxWithdrawalsArrayKey" ,gaa_MaxWD);
            gaa_WD = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_WD.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"PolicyWithdrawalsArrayKey" ,gaa_WD);
            gaa_TaxableWD = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TaxableWD.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxableWithdrawalsArrayKey" ,gaa_TaxableWD);
            gaa_TaxOnWd = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TaxOnWd.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxOnWithdrawalsArrayKey" ,gaa_TaxOnWd);
            gaa_AfterTaxWd = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_AfterTaxWd.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"AfterTaxWithdrawalsArrayKey" ,gaa_AfterTaxWd);
            // The cash value array and its taxable, tax and after-tax companions are four separate
            // N-entry zero lists. The matching index in each refers to the same illustration year.
            gaa_CSV = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_CSV.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"CSVArrayKey" ,gaa_CSV);
            gaa_TaxableCSV = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TaxableCSV.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxableCSVArrayKey" ,gaa_TaxableCSV);
            gaa_TaxOnCSV = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TaxOnCSV.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxOnCSVArrayKey" ,gaa_TaxOnCSV);
            gaa_AfterTaxCSV = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_AfterTaxCSV.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"AfterTaxCSVArrayKey" ,gaa_AfterTaxCSV);
            gaa_CSV_Increase = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_CSV_Increase.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"CSVIncreaseArrayKey" ,gaa_CSV_Increase);
            // The dividend and deposit tax arrays and the death benefit IRR array follow the same
            // pattern: N zeros each, stored under their own keys.
            gaa_Taxable_Dividend = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_Taxable_Dividend.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxableDividendsArrayKey" ,gaa_Taxable_Dividend);
            gaa_TaxOnDividends = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TaxOnDividends.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxOnDividendsArrayKey" ,gaa_TaxOnDividends);
            gaa_TaxOnDep = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TaxOnDep.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxOnDepositArrayKey" ,gaa_TaxOnDep);
            gaa_IRR_DB = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_IRR_DB.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"IRRDeathBenefitArrayKey" ,gaa_IRR_DB);
            // The four taxable gains arrays are the last per-year double arrays seeded. Only
            // scalar flags, year markers and the lapse trigger follow.
            gaa_TaxablePolicyGains = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TaxablePolicyGains.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxablePolicyGainsArrayKey" ,gaa_TaxablePolicyGains);
            gaa_TaxableLoanGains = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TaxableLoanGains.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxableLoanGainsArrayKey" ,gaa_TaxableLoanGains);
            gaa_TaxableWithdrawalGains = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TaxableWithdrawalGains.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxableWithdrawalGainsArrayKey" ,gaa_TaxableWithdrawalGains);
            gaa_TaxableDividendGains = new System.Collections.Generic.List<double?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gaa_TaxableDividendGains.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(gd_0),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"TaxableDividendGainsArrayKey" ,gaa_TaxableDividendGains);
            // Both withdrawal rejection flags start as gb_FALSE. They are single booleans, not
            // per-year arrays.
            AsHelper.CollectionSetValue(DividendsDataCollection,"AllowWithdrawalRejectionKey" ,gb_FALSE);
            AsHelper.CollectionSetValue(DividendsDataCollection,"RejectFutureWithdrawalsKey" ,gb_FALSE);
            // The solved withdrawal/loan amount starts as gd_0, stored as a double like the other
            // scalar amounts.
            AsHelper.CollectionSetValue(DividendsDataCollection,"SolvedWDLoanAmountKey" ,gd_0);
            // The three year markers are written as the int literal 101, so the dictionary holds a
            // boxed int, not a double. Unboxing one with a (double) cast throws
            // InvalidCastException; it has to be unboxed as int first. With N = 25, 101 is past
            // the last index of every per-year array.
            AsHelper.CollectionSetValue(DividendsDataCollection,"SwitchToCashYearKey" ,101);
            AsHelper.CollectionSetValue(DividendsDataCollection,"YearOfPremiumOffsetKey" ,101);
            AsHelper.CollectionSetValue(DividendsDataCollection,"LapseYearKey" ,101);
            // The lapse flag starts as gb_FALSE. It is seeded separately from LapseYearKey above
            // and from the per-year lapse trigger below.
            AsHelper.CollectionSetValue(DividendsDataCollection,"LapseFlagKey" ,gb_FALSE);
            // The lapse trigger is a List<int?> of N copies of gi_1, set from the literal 1. With
            // N = 25 it holds 25 ones, which makes it the only array seeded here whose fill comes
            // from 1 rather than 0.
            gia_lapseTrigger = new System.Collections.Generic.List<int?>(AsHelper.ToInt(gi_YearsToIllustrate));
            gia_lapseTrigger.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<int>(gi_1),AsHelper.ToInt(gi_YearsToIllustrate)));
            AsHelper.CollectionSetValue(DividendsDataCollection,"LapseTriggerArrayKey" ,gia_lapseTrigger);
            // Returns the dictionary that was passed in, not a new one, so the caller's argument
            // and the return value are the same object holding every key written above.
            return DividendsDataCollection;
        }
    }
}
