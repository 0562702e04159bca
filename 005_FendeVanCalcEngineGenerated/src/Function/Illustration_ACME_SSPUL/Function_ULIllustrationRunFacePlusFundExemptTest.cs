/*
 * Works out, for one illustration entry, a new accumulation fund value and a new UL face amount
 * from the ETP figures, face amounts, net-premium blended rates and guaranteed cash value held in
 * the scenario dictionary. It first compares R15, obtained by MaxOf from fund plus guaranteed CSV
 * and the NPR-weighted face plus fund, with L16, the rate-weighted ETP total. If R15 is greater,
 * it takes a fund limit as the MinOf of four candidates. For strategies other than "01" it may
 * then raise the face toward a capped target and solve the fund limit again against that face, or
 * solve for the face at the current fund. Otherwise it keeps the face, limits fund plus net
 * service account, and adjusts the face only for strategy "03". The three results are written into
 * the passed dictionary, which is then returned.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    using global::FendeVan.Engine.Library;
    using global::FendeVan.Engine.Library.Helpers.Interface;
    using global::FendeVan.Engine.Library.Infrastructure.Ninject;
    using global::Ninject;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Linq;
    
    /// <summary/>
    public static class Function_ULIllustrationRunFacePlusFundExemptTest
    {
        
        /// <summary>
        /// The IAsHelper instance is resolved once per type initialisation from the Ninject kernel
        /// and shared by every call; all lookups, conversions, MinOf, MaxOf and Round go through
        /// it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary/>
        public static Dictionary<string, System.Object> Execute(IllustrationContext illusCtx, System.Boolean RedatingFlag, Dictionary<string, System.Object> ScenarioDataCollection)
        {
            System.Double PMAX;
            System.Int32 INT_1;
            System.Double DBL_1;
            System.Double DBL_0;
            System.Int32 INT_0;
            System.Int32 INT__1;
            System.Double DBL__1;
            System.String STR_CHECKED;
            System.String STR_UNCHECKED;
            System.Boolean BL_TRUE;
            System.Boolean BL_FALSE;
            System.String STR_01_DIV;
            System.String STR_00_DIV;
            System.Int32 INT_1_MET;
            System.Int32 INT_0_NON_MET;
            System.String STR_NA;
            System.Double DBL_PARAM_PI;
            System.Int32 INT_2_ROOT;
            System.String STR_01_PL;
            System.String STR_02_VA;
            System.String STR_01_NERDPLANHANCED;
            System.String STR_02_NERDPLANMAXIMUM;
            System.String STR_01_WHOLELIFE_TOP;
            System.String STR_03_WHOLELIFE_BOTTOM;
            System.String STR_01_LEVEL_RIDER_OPT;
            System.String STR_12_ADDITIONAL_TERM_OPT;
            System.String STR_T10_TERM;
            System.String STR_T10RPB_TERM;
            System.String STR_T15_TERM;
            System.String STR_T20_TERM;
            System.String STR_T30_TERM;
            System.String STR_01_NS;
            System.String STR_02_BS;
            System.String STR_03_OS;
            System.String STR_01_COMPANY_FIXED;
            System.String STR_03_OPEN_ARCH;
            System.String STR_02_CLOSED_ARCH;
            System.String STR_04_MIXED_ARCH;
            System.String STR_37_PLATINUM_SPORTS_3;
            System.String STR_01;
            System.String STR_35_PLATINUM_SPORTS_1;
            System.String STR_20_SPORTSBOX_IDEAL_PLUS;
            System.String STR_07_PLATINUM_SPORTS_5;
            System.String STR_00_BLANK;
            System.String STR_01_OLD_ILL_BASIS;
            System.String STR_02_CURRENT_ILLUSTARTION_BASIS;
            System.String STR_01_LEVEL;
            System.String STR_02_DECREASE;
            System.String STR_00_NO_SPOUSE_TERMINATELETTER;
            System.String STR_11_OBSOLETE_SPOUSE_TERMINATELETTER;
            System.String STR_10_OBSOLETE;
            System.String STR_79_PREPARERILLUSTRATION;
            System.String STR_01_PRECISION_QUERY;
            System.String STR_04_ASSUMED_FA;
            System.String STR_71_CONTRADICTORY_DATA;
            System.String STR_34_VFPMXDP;
            System.String STR_01_GSP;
            System.String STR_02_AFFINITY;
            System.String STR_03_FIXED;
            System.String STR_04_NORMAL_MORTALITY_TABLE;
            System.String STR_01_STANDARD;
            System.String STR_02_HOMEOWNERS;
            System.String STR_34_LIFESTYLE_PLUS;
            System.String STR_300_ABWPTI;
            System.String STR_341_ABWPXPTI;
            System.String STR_301_MWPTI;
            System.String STR_340_FPNPXDP;
            System.String STR_701_VCTI;
            System.String STR_700_ULE;
            System.String STR_3401_ILS_1;
            System.String STR_3402_ILS_2;
            System.String STR_3403_ILS_3;
            System.String STR_131_TPP_PRA;
            System.String STR_137_TPP_PRA;
            System.String STR_520_DPBESCP;
            System.String STR_530_DPPXESCP;
            System.String STR_700_ULE_ALL_SEGMENTS;
            System.String STR_701_ULE_TERM_SEGMENT;
            System.String STR_01_NON_RETIREMENT;
            System.String STR_02_NORMAL_RETIREMENT;
            System.String STR_01_NONSMOKER;
            System.String STR_02_TOBACCO_USER;
            System.String STR_03_UNKNOWN_TOBACCO_USE;
            System.String STR_01_OPT_BAS;
            System.String STR_02_PARAM;
            System.String STR_01_0;
            System.String STR_02_1;
            System.String STR_03_2;
            System.String STR_04_3;
            System.String STR_05_4;
            System.String STR_01_SUICIDE_LIAB;
            System.String STR_02_3_YEAR_SUICIDE_LIAB_NEW;
            System.String STR_03_4_YEAR_SUICIDE_LIAB_NEW;
            System.String STR_04_5_YEAR_SUICIDE_LIAB_NEW;
            System.String STR_22_T30;
            System.String STR_34_PLATINUM_SPORTS_2;
            System.String STR_75_HTINS;
            System.String STR_76_HTINS_2;
            System.String STR_77_HTINS_3;
            System.String STR_78_HTINS_4;
            System.String STR_08_FULLUNDERWRITING;
            System.String STR_80_SCOREPROVIDEDBYORDERINGCOMPANY;
            System.String STR_01_NO_WAIVER;
            System.String STR_02_YES_WAIVER;
            System.Int32 INT__3;
            System.Int32 INT__1_REGULAR;
            System.Int32 INT__2;
            // t_dbl_NEW_ACCUM_FUND and t_dbl_NEW_ACCUM_FA below are the two outputs; every branch
            // of the method assigns them before they are written back under the ExemptTest keys.
            System.Double t_dbl_NEW_ACCUM_FUND;
            System.Double t_dbl_NEW_ACCUM_FA;
            System.Collections.Generic.Dictionary<System.String, System.Object> BOYETPsDataCollection;
            System.Collections.Generic.Dictionary<System.String, System.Object> ETPsDataCollection;
            System.Collections.Generic.Dictionary<System.String, System.Object> InputArraysCollection;
            System.Collections.Generic.Dictionary<System.String, System.Object> SegmentsDataCollection;
            System.Collections.Generic.Dictionary<System.String, System.Object> ULProductCalculationRulesMap;
            System.Int32 t_int_IllustrationMonth;
            System.Int32 t_int_PolicyYear;
            System.Collections.Generic.List<System.String> TaxExemptStrategyArray;
            System.String t_string_ACCUM_EXEMPT_STRATEGY;
            System.Double BOY_ETP_UL_FA;
            System.Double BOY_ETP_TERM_FA;
            System.Double BOY_ETP_FUND_FA;
            System.Double BOY_ETP_FUND_Blended_Rate;
            System.Double t_dbl_BOY_ETP_BLENDED_RATE;
            System.Collections.Generic.List<System.Nullable<System.Double>> ETP_UL_FA_Array;
            System.Double t_dbl_ETP_UL_FA;
            System.Double t_dbl_ETP_UL_Blended_Rate;
            System.Collections.Generic.List<System.Nullable<System.Double>> ETP_TERM_FA_Array;
            System.Double t_dbl_ETP_TERM_FA;
            System.Double t_dbl_ETP_TERM_Blended_Rate;
            System.Double ETP_TERM_FA_DECREASE;
            System.Double GuaranteedCSV;
            System.Double FundValue;
            System.Double ServiceAccount;
            System.Double IssueFaceAmountUL;
            System.Double FaceAmountUL;
            System.Double NPRBlendedRateUL;
            System.Double FaceAmountTerm;
            System.Double NPRBlendedRateTerm;
            System.Double PremiumTaxRate;
            System.Double t_dbl_L15;
            System.Double t_dbl_M15;
            System.Double t_dbl_N15;
            System.Double t_dbl_AP15;
            System.Double t_dbl_R15;
            System.Double t_dbl_L16;
            System.Double t_dbl_M16;
            System.Double t_dbl_N16;
            System.Double t_dbl_T16;
            System.Double t_dbl_U16;
            System.Double t_dbl_A_FUND_TEST;
            System.Double t_dbl_ENHANCEMENT_FACTOR_FROM_MAP;
            System.Double t_dbl_FIXED_ENHANCED_FACE;
            System.Double t_dbl_TEMP_NEW_ACCUM_FA;
            System.Double t_dbl_NEW_ACCUM_FA_UL;
            System.Double t_dbl_L15_NEW_ACCUM_FA_UL;
            System.Double t_dbl_M16_NEW_ACCUM_FA_UL;
            System.Double t_dbl_N16_NEW_ACCUM_FA_UL;
            System.Double t_dbl_T16_NEW_ACCUM_FA_UL;
            System.Double t_dbl_U16_NEW_ACCUM_FA_UL;
            System.Double t_dbl_A_FUND_TEST_NEW_ACCUM_FA_UL;
            // These two are initialised at declaration because they are assigned only inside the
            // branches at 672 and 677, while the check at 708 reads them outside those branches;
            // the compiler's definite-assignment rule cannot tell that the two conditions are
            // complementary.
            System.Double t_dbl_NEW_FACE_AMT = 0.0;
            System.Double t_dbl_NEW_FUND_VAL = 0.0;
            System.Double t_dbl_T27_NEW_ACCUM_FA_UL;
            System.Double t_dbl_T28_NEW_ACCUM_FA_UL;
            System.Double t_dbl_U28_NEW_ACCUM_FA_UL;
            System.Double t_dbl_L15_NEW_FACE_AMT;
            System.Double t_dbl_M16_NEW_FACE_AMT;
            System.Double t_dbl_N16_NEW_FACE_AMT;
            System.Double t_dbl_T16_NEW_FACE_AMT;
            System.Double t_dbl_U16_NEW_FACE_AMT;
            System.Double t_dbl_C25_NEW_FACE_AMT;
            System.Double t_dbl_D25_NEW_FACE_AMT;
            System.Double t_dbl_TEST30;
            System.Double t_dbl_TEST31;
            System.Double t_dbl_TEST32;
            System.Double t_dbl_RES;
            System.Double t_dbl_C25_NEW_ACCUM_FUND;
            System.Double t_dbl_D25_NEW_ACCUM_FUND;
            // Every named constant gets its value before any input is read; of these, the branches
            // below compare against STR_01_PRECISION_QUERY ("01"), STR_02_3_YEAR_SUICIDE_LIAB_NEW
            // ("02") and STR_03_4_YEAR_SUICIDE_LIAB_NEW ("03") and use PMAX, DBL_0, DBL_1 and
            // BL_TRUE.
            PMAX = AsHelper.ToDouble(999999999999);
            INT_1 = AsHelper.ToInt(1);
            DBL_1 = AsHelper.ToDouble(1.0);
            DBL_0 = AsHelper.ToDouble(0.0);
            INT_0 = AsHelper.ToInt(0);
            INT__1 = AsHelper.ToInt(-1);
            DBL__1 = AsHelper.ToDouble(-1.0);
            STR_CHECKED = Convert.ToString("CHECKED");
            STR_UNCHECKED = Convert.ToString("UNCHECKED");
            BL_TRUE = AsHelper.ToBool(true);
            BL_FALSE = AsHelper.ToBool(false);
            STR_01_DIV = Convert.ToString("01");
            STR_00_DIV = Convert.ToString("00");
            INT_1_MET = AsHelper.ToInt(1);
            INT_0_NON_MET = AsHelper.ToInt(0);
            STR_NA = Convert.ToString("NA");
            DBL_PARAM_PI = AsHelper.ToDouble(3.1415920);
            INT_2_ROOT = AsHelper.ToInt(2);
            STR_01_PL = Convert.ToString("01");
            STR_02_VA = Convert.ToString("02");
            STR_01_NERDPLANHANCED = Convert.ToString("01");
            STR_02_NERDPLANMAXIMUM = Convert.ToString("02");
            STR_01_WHOLELIFE_TOP = Convert.ToString("01");
            STR_03_WHOLELIFE_BOTTOM = Convert.ToString("03");
            STR_01_LEVEL_RIDER_OPT = Convert.ToString("01");
            STR_12_ADDITIONAL_TERM_OPT = Convert.ToString("12");
            STR_T10_TERM = Convert.ToString("T10");
            STR_T10RPB_TERM = Convert.ToString("T10RPB");
            STR_T15_TERM = Convert.ToString("T15");
            STR_T20_TERM = Convert.ToString("T20");
            STR_T30_TERM = Convert.ToString("T30");
            STR_01_NS = Convert.ToString("01");
            STR_02_BS = Convert.ToString("02");
            STR_03_OS = Convert.ToString("03");
            STR_01_COMPANY_FIXED = Convert.ToString("01");
            STR_03_OPEN_ARCH = Convert.ToString("03");
            STR_02_CLOSED_ARCH = Convert.ToString("02");
            STR_04_MIXED_ARCH = Convert.ToString("04");
            STR_37_PLATINUM_SPORTS_3 = Convert.ToString("37");
            STR_01 = Convert.ToString("01");
            STR_35_PLATINUM_SPORTS_1 = Convert.ToString("35");
            STR_20_SPORTSBOX_IDEAL_PLUS = Convert.ToString("20");
            STR_07_PLATINUM_SPORTS_5 = Convert.ToString("07");
            STR_00_BLANK = Convert.ToString("00");
            STR_01_OLD_ILL_BASIS = Convert.ToString("01");
            STR_02_CURRENT_ILLUSTARTION_BASIS = Convert.ToString("02");
            STR_01_LEVEL = Convert.ToString("01");
            STR_02_DECREASE = Convert.ToString("02");
            STR_00_NO_SPOUSE_TERMINATELETTER = Convert.ToString("00");
            STR_11_OBSOLETE_SPOUSE_TERMINATELETTER = Convert.ToString("11");
            STR_10_OBSOLETE = Convert.ToString("10");
            STR_79_PREPARERILLUSTRATION = Convert.ToString("79");
            STR_01_PRECISION_QUERY = Convert.ToString("01");
            STR_04_ASSUMED_FA = Convert.ToString("04");
            STR_71_CONTRADICTORY_DATA = Convert.ToString("71");
            STR_34_VFPMXDP = Convert.ToString("34");
            STR_01_GSP = Convert.ToString("01");
            STR_02_AFFINITY = Convert.ToString("02");
            STR_03_FIXED = Convert.ToString("03");
            STR_04_NORMAL_MORTALITY_TABLE = Convert.ToString("04");
            STR_01_STANDARD = Convert.ToString("01");
            STR_02_HOMEOWNERS = Convert.ToString("02");
            STR_34_LIFESTYLE_PLUS = Convert.ToString("34");
            STR_300_ABWPTI = Convert.ToString("300");
            STR_341_ABWPXPTI = Convert.ToString("341");
            STR_301_MWPTI = Convert.ToString("301");
            STR_340_FPNPXDP = Convert.ToString("340");
            STR_701_VCTI = Convert.ToString("701");
            STR_700_ULE = Convert.ToString("700");
            STR_3401_ILS_1 = Convert.ToString("3401");
            STR_3402_ILS_2 = Convert.ToString("3402");
            STR_3403_ILS_3 = Convert.ToString("3403");
            STR_131_TPP_PRA = Convert.ToString("131");
            STR_137_TPP_PRA = Convert.ToString("137");
            STR_520_DPBESCP = Convert.ToString("520");
            STR_530_DPPXESCP = Convert.ToString("530");
            STR_700_ULE_ALL_SEGMENTS = Convert.ToString("700");
            STR_701_ULE_TERM_SEGMENT = Convert.ToString("701");
            STR_01_NON_RETIREMENT = Convert.ToString("01");
            STR_02_NORMAL_RETIREMENT = Convert.ToString("02");
            STR_01_NONSMOKER = Convert.ToString("01");
            STR_02_TOBACCO_USER = Convert.ToString("02");
            STR_03_UNKNOWN_TOBACCO_USE = Convert.ToString("03");
            STR_01_OPT_BAS = Convert.ToString("01");
            STR_02_PARAM = Convert.ToString("02");
            STR_01_0 = Convert.ToString("01");
            STR_02_1 = Convert.ToString("02");
            STR_03_2 = Convert.ToString("03");
            STR_04_3 = Convert.ToString("04");
            STR_05_4 = Convert.ToString("05");
            STR_01_SUICIDE_LIAB = Convert.ToString("01");
            STR_02_3_YEAR_SUICIDE_LIAB_NEW = Convert.ToString("02");
            STR_03_4_YEAR_SUICIDE_LIAB_NEW = Convert.ToString("03");
            STR_04_5_YEAR_SUICIDE_LIAB_NEW = Convert.ToString("04");
            STR_22_T30 = Convert.ToString("22");
            STR_34_PLATINUM_SPORTS_2 = Convert.ToString("34");
            STR_75_HTINS = Convert.ToString("75");
            STR_76_HTINS_2 = Convert.ToString("76");
            STR_77_HTINS_3 = Convert.ToString("77");
            STR_78_HTINS_4 = Convert.ToString("78");
            STR_08_FULLUNDERWRITING = Convert.ToString("08");
            STR_80_SCOREPROVIDEDBYORDERINGCOMPANY = Convert.ToString("80");
            STR_01_NO_WAIVER = Convert.ToString("01");
            STR_02_YES_WAIVER = Convert.ToString("02");
            INT__3 = AsHelper.ToInt(3);
            INT__1_REGULAR = AsHelper.ToInt(1);
            INT__2 = AsHelper.ToInt(2);
            // Both outputs start at zero. Their final values come from the branches below, so a
            // zero is written only if neither of the complementary comparisons of R15 with L16
            // holds, as happens when a NaN input reaches them.
            t_dbl_NEW_ACCUM_FUND = DBL_0;
            t_dbl_NEW_ACCUM_FA = DBL_0;
            // Each nested collection is taken from the scenario dictionary with an explicit cast,
            // so the stored object under each key must already be a Dictionary<string, object>, or
            // the cast throws.
            BOYETPsDataCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "BOYETPsDataCollectionKey");
            ETPsDataCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
            InputArraysCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            SegmentsDataCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            ULProductCalculationRulesMap = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            t_int_IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            // The illustration month minus one is the zero-based index into the per-entry arrays;
            // for example, month 3 reads element 2 of TaxExemptStrategyArray.
            t_int_PolicyYear = t_int_IllustrationMonth - 1;
            TaxExemptStrategyArray = new List<String>((Int32)AsHelper.ToInt(0));
            TaxExemptStrategyArray.AddRange(Enumerable.Repeat(Convert.ToString(""), (Int32)AsHelper.ToInt(0)));
            TaxExemptStrategyArray = (List<System.String>)AsHelper.ItemAtIndex(InputArraysCollection, "TaxExemptStrategyArrayKey");
            // The strategy code for this entry decides the path below: "01" keeps the face and
            // caps the fund, "02" floors any new face at the current UL face, "03" floors it at
            // the issue face, and any other code gets neither floor.
            t_string_ACCUM_EXEMPT_STRATEGY = Convert.ToString(AsHelper.ItemAtIndex(TaxExemptStrategyArray, (Int32)t_int_PolicyYear));
            BOY_ETP_UL_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_UL_FAKey"));
            BOY_ETP_TERM_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_TERM_FAKey"));
            BOY_ETP_FUND_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_FUND_FAKey"));
            BOY_ETP_FUND_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_FUND_Blended_RateKey"));
            // Only this five-place rounded copy is used in the < 0.99999 guards, while the
            // divisions use the unrounded rate. For example, 0.999994 rounds to 0.99999, which is
            // not below the limit, so the division is skipped; 0.999984 rounds to 0.99998 and
            // passes, and the code then divides by 1 - 0.999984.
            t_dbl_BOY_ETP_BLENDED_RATE = AsHelper.ToDouble(AsHelper.Round(BOY_ETP_FUND_Blended_Rate, 5));
            ETP_UL_FA_Array = new List<Nullable<Double>>((Int32)AsHelper.ToInt(0));
            ETP_UL_FA_Array.AddRange(Enumerable.Repeat<Nullable<Double>>(new Nullable<Double>(0), (Int32)AsHelper.ToInt(0)));
            ETP_UL_FA_Array = (List<Nullable<System.Double>>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
            // LINQ Sum over a list of Nullable<double> skips null elements and gives 0 for an
            // empty list, so t_dbl_ETP_UL_FA is the total of the non-null ETP UL face amounts.
            t_dbl_ETP_UL_FA = Convert.ToDouble(ETP_UL_FA_Array.Sum());
            t_dbl_ETP_UL_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Blended_RateKey"));
            // When redating, the restart blended rate replaces the normal UL rate. The face total
            // computed from ETP_UL_FA_Array does not change, so only the rate applied to it
            // differs.
            if (RedatingFlag == BL_TRUE)
            {
                t_dbl_ETP_UL_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_RESTART_Blended_RateKey"));
            }
            ETP_TERM_FA_Array = new List<Nullable<Double>>((Int32)AsHelper.ToInt(0));
            ETP_TERM_FA_Array.AddRange(Enumerable.Repeat<Nullable<Double>>(new Nullable<Double>(0), (Int32)AsHelper.ToInt(0)));
            ETP_TERM_FA_Array = (List<Nullable<System.Double>>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey");
            // The term face amounts are totalled the same way as the UL ones, with nulls skipped;
            // the restart switch below swaps only the term rate.
            t_dbl_ETP_TERM_FA = Convert.ToDouble(ETP_TERM_FA_Array.Sum());
            t_dbl_ETP_TERM_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Blended_RateKey"));
            if (RedatingFlag == BL_TRUE)
            {
                t_dbl_ETP_TERM_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_RESTART_Blended_RateKey"));
            }
            // ETP_TERM_FA_DECREASE is added into M15 below, so it moves both the target face at
            // 648 and the solved face formulas at 679 to 683.
            ETP_TERM_FA_DECREASE = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_DECREASEKey"));
            GuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
            FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            ServiceAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
            IssueFaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "IssueTotalFaceAmountULKey"));
            FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
            NPRBlendedRateUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
            FaceAmountTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
            NPRBlendedRateTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
            PremiumTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
            // L15 is 1.08 times the BOY UL, term and fund amounts, less the MinOf of 1.08 times
            // the BOY UL and term amounts and the current ETP UL and term totals. For example, BOY
            // UL 100000, term 0 and fund 10000 give 118800, and the MinOf arguments are 108000 and
            // 105000.
            t_dbl_L15 = 1.08 * (BOY_ETP_UL_FA + BOY_ETP_TERM_FA + BOY_ETP_FUND_FA) - AsHelper.MinOf(1.08 * (BOY_ETP_UL_FA + BOY_ETP_TERM_FA), t_dbl_ETP_UL_FA + t_dbl_ETP_TERM_FA);
            // M15 is a term adjustment added to later face targets; for example, a BOY term amount
            // of 50000 and a decrease of 2000 give 4000 + 2000 = 6000.
            t_dbl_M15 = 0.08 * BOY_ETP_TERM_FA + ETP_TERM_FA_DECREASE;
            t_dbl_N15 = FundValue + GuaranteedCSV;
            // AP15 weights each face by its net-premium blended rate and adds the fund; for
            // example, a UL face of 100000 at 0.3, no term face, and a fund of 20000 give 30000 +
            // 20000 = 50000.
            t_dbl_AP15 = FaceAmountUL * NPRBlendedRateUL + FaceAmountTerm * NPRBlendedRateTerm + FundValue;
            // R15 is MaxOf the cash-value measure N15 and the net-premium measure AP15; it chooses
            // the branch below and is also written out under AccumulationFundValueKey.
            t_dbl_R15 = AsHelper.MaxOf(t_dbl_N15, t_dbl_AP15);
            // L16 applies the ETP blended rates to the ETP UL and term totals and the BOY fund
            // rate to the MinOf of the fund value and L15; it is the threshold R15 is compared
            // against.
            t_dbl_L16 = t_dbl_ETP_UL_FA * t_dbl_ETP_UL_Blended_Rate + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate + BOY_ETP_FUND_Blended_Rate * AsHelper.MinOf(FundValue, t_dbl_L15);
            // When R15 exceeds L16, the fund limit is taken from four candidates and may lead to a
            // new face; the complementary case starting at 731 keeps the face.
            if (t_dbl_R15 > t_dbl_L16)
            {
                // PMAX is the default for the two candidates that divide by 1 minus the fund rate;
                // when the division is skipped, this large value keeps that candidate from being
                // picked by the MinOf at 637.
                t_dbl_M16 = PMAX;
                if (t_dbl_BOY_ETP_BLENDED_RATE < 0.99999)
                {
                    // M16 stays at PMAX when the guaranteed CSV equals the UL face amount, even if
                    // the rate guard passes.
                    if (GuaranteedCSV != FaceAmountUL)
                    {
                        t_dbl_M16 = (t_dbl_ETP_UL_FA * t_dbl_ETP_UL_Blended_Rate + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - GuaranteedCSV) / (DBL_1 - BOY_ETP_FUND_Blended_Rate);
                    }
                }
                // N16 has the same numerator as M16 but adds L15 times the fund rate instead of
                // dividing by 1 minus that rate, so it needs no guard.
                t_dbl_N16 = t_dbl_ETP_UL_FA * t_dbl_ETP_UL_Blended_Rate + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate + t_dbl_L15 * BOY_ETP_FUND_Blended_Rate - GuaranteedCSV;
                t_dbl_T16 = PMAX;
                if (t_dbl_BOY_ETP_BLENDED_RATE < 0.99999)
                {
                    // T16 and U16 mirror M16 and N16, except that they subtract the NPR-weighted
                    // UL and term faces in place of the guaranteed CSV.
                    t_dbl_T16 = (t_dbl_ETP_UL_FA * t_dbl_ETP_UL_Blended_Rate - FaceAmountUL * NPRBlendedRateUL + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / (DBL_1 - BOY_ETP_FUND_Blended_Rate);
                }
                t_dbl_U16 = t_dbl_ETP_UL_FA * t_dbl_ETP_UL_Blended_Rate - FaceAmountUL * NPRBlendedRateUL + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm + t_dbl_L15 * BOY_ETP_FUND_Blended_Rate;
                // The fund test is the MinOf of the four candidates, then floored through MaxOf
                // with DBL_0, so a negative candidate yields a zero fund limit rather than a
                // negative one.
                t_dbl_A_FUND_TEST = AsHelper.MinOf(AsHelper.MinOf(t_dbl_M16, t_dbl_N16), AsHelper.MinOf(t_dbl_T16, t_dbl_U16));
                t_dbl_A_FUND_TEST = AsHelper.MaxOf(DBL_0, t_dbl_A_FUND_TEST);
                // For strategy "01" the current UL face is kept and the new fund is the MinOf of
                // the fund test and the present fund value.
                if (t_string_ACCUM_EXEMPT_STRATEGY == STR_01_PRECISION_QUERY)
                {
                    t_dbl_NEW_ACCUM_FA = FaceAmountUL;
                    t_dbl_NEW_ACCUM_FUND = AsHelper.MinOf(t_dbl_A_FUND_TEST, FundValue);
                }
                if (t_string_ACCUM_EXEMPT_STRATEGY != STR_01_PRECISION_QUERY)
                {
                    // The face target is the MinOf of two amounts: the enhancement factor from the
                    // rules map times the issue UL face, and 1.08 times the BOY UL amount plus
                    // M15.
                    t_dbl_ENHANCEMENT_FACTOR_FROM_MAP = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "EnhancementFactorFromMap"));
                    t_dbl_FIXED_ENHANCED_FACE = t_dbl_ENHANCEMENT_FACTOR_FROM_MAP * IssueFaceAmountUL;
                    t_dbl_TEMP_NEW_ACCUM_FA = 1.08 * BOY_ETP_UL_FA + t_dbl_M15;
                    t_dbl_NEW_ACCUM_FA_UL = AsHelper.MinOf(t_dbl_FIXED_ENHANCED_FACE, t_dbl_TEMP_NEW_ACCUM_FA);
                    // If the current face already reaches the target, the face is kept and the
                    // fund test becomes the new fund directly, without the MinOf against FundValue
                    // that strategy "01" applies.
                    if (FaceAmountUL >= t_dbl_NEW_ACCUM_FA_UL)
                    {
                        t_dbl_NEW_ACCUM_FA = FaceAmountUL;
                        t_dbl_NEW_ACCUM_FUND = t_dbl_A_FUND_TEST;
                    }
                    if (FaceAmountUL < t_dbl_NEW_ACCUM_FA_UL)
                    {
                        // With the face below the target, L15 and the four fund candidates are
                        // recomputed with the target face standing in for the ETP UL total.
                        t_dbl_L15_NEW_ACCUM_FA_UL = 1.08 * (BOY_ETP_UL_FA + BOY_ETP_TERM_FA + BOY_ETP_FUND_FA) - AsHelper.MinOf(1.08 * (BOY_ETP_UL_FA + BOY_ETP_TERM_FA), t_dbl_NEW_ACCUM_FA_UL + t_dbl_ETP_TERM_FA);
                        t_dbl_M16_NEW_ACCUM_FA_UL = PMAX;
                        if (t_dbl_BOY_ETP_BLENDED_RATE < 0.99999)
                        {
                            t_dbl_M16_NEW_ACCUM_FA_UL = (t_dbl_NEW_ACCUM_FA_UL * t_dbl_ETP_UL_Blended_Rate + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - GuaranteedCSV) / (DBL_1 - BOY_ETP_FUND_Blended_Rate);
                        }
                        t_dbl_N16_NEW_ACCUM_FA_UL = t_dbl_NEW_ACCUM_FA_UL * t_dbl_ETP_UL_Blended_Rate + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate + t_dbl_L15_NEW_ACCUM_FA_UL * BOY_ETP_FUND_Blended_Rate - GuaranteedCSV;
                        t_dbl_T16_NEW_ACCUM_FA_UL = PMAX;
                        if (t_dbl_BOY_ETP_BLENDED_RATE < 0.99999)
                        {
                            // In the T and U forms the target face replaces both the ETP UL total
                            // and the current UL face, hence the factor (ETP UL rate - NPR UL
                            // rate).
                            t_dbl_T16_NEW_ACCUM_FA_UL = (t_dbl_NEW_ACCUM_FA_UL * (t_dbl_ETP_UL_Blended_Rate - NPRBlendedRateUL) + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / (DBL_1 - BOY_ETP_FUND_Blended_Rate);
                        }
                        t_dbl_U16_NEW_ACCUM_FA_UL = t_dbl_NEW_ACCUM_FA_UL * (t_dbl_ETP_UL_Blended_Rate - NPRBlendedRateUL) + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm + t_dbl_L15_NEW_ACCUM_FA_UL * BOY_ETP_FUND_Blended_Rate;
                        t_dbl_A_FUND_TEST_NEW_ACCUM_FA_UL = AsHelper.MinOf(AsHelper.MinOf(t_dbl_M16_NEW_ACCUM_FA_UL, t_dbl_N16_NEW_ACCUM_FA_UL), AsHelper.MinOf(t_dbl_T16_NEW_ACCUM_FA_UL, t_dbl_U16_NEW_ACCUM_FA_UL));
                        t_dbl_A_FUND_TEST_NEW_ACCUM_FA_UL = AsHelper.MaxOf(DBL_0, t_dbl_A_FUND_TEST_NEW_ACCUM_FA_UL);
                        // The target face is accepted with its fund test only when that test is
                        // strictly below both N16 and U16, that is, when one of the divided
                        // candidates M16 or T16, or the zero floor, set it.
                        if (t_dbl_A_FUND_TEST_NEW_ACCUM_FA_UL < t_dbl_N16_NEW_ACCUM_FA_UL && t_dbl_A_FUND_TEST_NEW_ACCUM_FA_UL < t_dbl_U16_NEW_ACCUM_FA_UL)
                        {
                            t_dbl_NEW_FACE_AMT = t_dbl_NEW_ACCUM_FA_UL;
                            t_dbl_NEW_FUND_VAL = t_dbl_A_FUND_TEST_NEW_ACCUM_FA_UL;
                        }
                        // This is the exact logical complement of the test at 672, so exactly one
                        // of the two blocks assigns NEW_FACE_AMT and NEW_FUND_VAL.
                        if (t_dbl_A_FUND_TEST_NEW_ACCUM_FA_UL >= t_dbl_N16_NEW_ACCUM_FA_UL || t_dbl_A_FUND_TEST_NEW_ACCUM_FA_UL >= t_dbl_U16_NEW_ACCUM_FA_UL)
                        {
                            // T27 and T28 solve for the fund at which the face, taken as 1.08
                            // times the BOY UL and fund amounts plus M15 less that fund, meets the
                            // CSV-based and NPR-based limits; their denominators fold the UL rate
                            // into 1 minus the fund rate.
                            t_dbl_T27_NEW_ACCUM_FA_UL = ((1.08 * (BOY_ETP_UL_FA + BOY_ETP_FUND_FA) + t_dbl_M15) * t_dbl_ETP_UL_Blended_Rate + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - GuaranteedCSV) / (DBL_1 + t_dbl_ETP_UL_Blended_Rate - BOY_ETP_FUND_Blended_Rate);
                            t_dbl_T28_NEW_ACCUM_FA_UL = ((1.08 * (BOY_ETP_UL_FA + BOY_ETP_FUND_FA) + t_dbl_M15) * (t_dbl_ETP_UL_Blended_Rate - NPRBlendedRateUL) + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / (DBL_1 - NPRBlendedRateUL + t_dbl_ETP_UL_Blended_Rate - BOY_ETP_FUND_Blended_Rate);
                            // U28 is the MinOf of the two solved funds, floored at zero; it is
                            // subtracted from the face base on the next line, so a smaller fund
                            // gives a larger face.
                            t_dbl_U28_NEW_ACCUM_FA_UL = AsHelper.MinOf(t_dbl_T27_NEW_ACCUM_FA_UL, t_dbl_T28_NEW_ACCUM_FA_UL);
                            t_dbl_U28_NEW_ACCUM_FA_UL = AsHelper.MaxOf(DBL_0, t_dbl_U28_NEW_ACCUM_FA_UL);
                            t_dbl_NEW_FACE_AMT = 1.08 * (BOY_ETP_UL_FA + BOY_ETP_FUND_FA) - t_dbl_U28_NEW_ACCUM_FA_UL + t_dbl_M15;
                            // Strategy "02" floors the solved face at the current UL face, and
                            // strategy "03" floors it at the issue UL face; since the code holds
                            // one value, at most one floor applies.
                            if (t_string_ACCUM_EXEMPT_STRATEGY == STR_02_3_YEAR_SUICIDE_LIAB_NEW)
                            {
                                t_dbl_NEW_FACE_AMT = AsHelper.MaxOf(FaceAmountUL, t_dbl_NEW_FACE_AMT);
                            }
                            if (t_string_ACCUM_EXEMPT_STRATEGY == STR_03_4_YEAR_SUICIDE_LIAB_NEW)
                            {
                                t_dbl_NEW_FACE_AMT = AsHelper.MaxOf(IssueFaceAmountUL, t_dbl_NEW_FACE_AMT);
                            }
                            // With the solved and floored face fixed, L15 and the four candidates
                            // are recomputed a third time, now against NEW_FACE_AMT.
                            t_dbl_L15_NEW_FACE_AMT = 1.08 * (BOY_ETP_UL_FA + BOY_ETP_TERM_FA + BOY_ETP_FUND_FA) - AsHelper.MinOf(1.08 * (BOY_ETP_UL_FA + BOY_ETP_TERM_FA), t_dbl_NEW_FACE_AMT + t_dbl_ETP_TERM_FA);
                            t_dbl_M16_NEW_FACE_AMT = PMAX;
                            if (t_dbl_BOY_ETP_BLENDED_RATE < 0.99999)
                            {
                                t_dbl_M16_NEW_FACE_AMT = (t_dbl_NEW_FACE_AMT * t_dbl_ETP_UL_Blended_Rate + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - GuaranteedCSV) / (DBL_1 - BOY_ETP_FUND_Blended_Rate);
                            }
                            t_dbl_N16_NEW_FACE_AMT = t_dbl_NEW_FACE_AMT * t_dbl_ETP_UL_Blended_Rate + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate + t_dbl_L15_NEW_FACE_AMT * BOY_ETP_FUND_Blended_Rate - GuaranteedCSV;
                            t_dbl_T16_NEW_FACE_AMT = PMAX;
                            if (t_dbl_BOY_ETP_BLENDED_RATE < 0.99999)
                            {
                                t_dbl_T16_NEW_FACE_AMT = (t_dbl_NEW_FACE_AMT * (t_dbl_ETP_UL_Blended_Rate - NPRBlendedRateUL) + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / (DBL_1 - BOY_ETP_FUND_Blended_Rate);
                            }
                            t_dbl_U16_NEW_FACE_AMT = t_dbl_NEW_FACE_AMT * (t_dbl_ETP_UL_Blended_Rate - NPRBlendedRateUL) + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm + t_dbl_L15_NEW_FACE_AMT * BOY_ETP_FUND_Blended_Rate;
                            // The new fund is the MinOf of the four recomputed candidates, floored
                            // at zero like the earlier fund tests.
                            t_dbl_NEW_FUND_VAL = AsHelper.MinOf(AsHelper.MinOf(t_dbl_M16_NEW_FACE_AMT, t_dbl_N16_NEW_FACE_AMT), AsHelper.MinOf(t_dbl_T16_NEW_FACE_AMT, t_dbl_U16_NEW_FACE_AMT));
                            t_dbl_NEW_FUND_VAL = AsHelper.MaxOf(DBL_0, t_dbl_NEW_FUND_VAL);
                        }
                        // A new fund that does not exceed the present fund value is accepted along
                        // with the face that produced it.
                        if (t_dbl_NEW_FUND_VAL <= FundValue)
                        {
                            t_dbl_NEW_ACCUM_FUND = t_dbl_NEW_FUND_VAL;
                            t_dbl_NEW_ACCUM_FA = t_dbl_NEW_FACE_AMT;
                        }
                        // Otherwise the fund is held at the present value, and the face is solved
                        // back from that fund through the CSV-based form C25 and the NPR-based
                        // form D25.
                        if (t_dbl_NEW_FUND_VAL > FundValue)
                        {
                            // C25 inverts the CSV candidate: it takes the fund times 1 minus the
                            // fund rate, adds the guaranteed CSV, removes the term ETP part, and
                            // divides by the ETP UL rate.
                            t_dbl_C25_NEW_FACE_AMT = (FundValue * (DBL_1 - BOY_ETP_FUND_Blended_Rate) + GuaranteedCSV - t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate) / t_dbl_ETP_UL_Blended_Rate;
                            // D25 inverts the NPR candidate in the same way, dividing by the ETP
                            // UL rate less the NPR UL rate.
                            t_dbl_D25_NEW_FACE_AMT = (FundValue * (DBL_1 - BOY_ETP_FUND_Blended_Rate) + FaceAmountTerm * NPRBlendedRateTerm - t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate) / (t_dbl_ETP_UL_Blended_Rate - NPRBlendedRateUL);
                            // The MaxOf of the two solved faces is used, and then the same "02"
                            // and "03" floors as above are applied.
                            t_dbl_NEW_ACCUM_FA = AsHelper.MaxOf(t_dbl_C25_NEW_FACE_AMT, t_dbl_D25_NEW_FACE_AMT);
                            t_dbl_NEW_ACCUM_FUND = FundValue;
                            if (t_string_ACCUM_EXEMPT_STRATEGY == STR_02_3_YEAR_SUICIDE_LIAB_NEW)
                            {
                                t_dbl_NEW_ACCUM_FA = AsHelper.MaxOf(FaceAmountUL, t_dbl_NEW_ACCUM_FA);
                            }
                            if (t_string_ACCUM_EXEMPT_STRATEGY == STR_03_4_YEAR_SUICIDE_LIAB_NEW)
                            {
                                t_dbl_NEW_ACCUM_FA = AsHelper.MaxOf(IssueFaceAmountUL, t_dbl_NEW_ACCUM_FA);
                            }
                        }
                    }
                }
            }
            // The complement of the test at 620: the UL face stays as it is unless strategy "03"
            // applies the adjustment below.
            if (t_dbl_R15 <= t_dbl_L16)
            {
                t_dbl_TEST30 = PMAX;
                if (t_dbl_BOY_ETP_BLENDED_RATE < 0.99999)
                {
                    // TEST30 to RES are the same four expressions as M16, N16, T16 and U16, but
                    // TEST30 has no check of guaranteed CSV against face.
                    t_dbl_TEST30 = (t_dbl_ETP_UL_FA * t_dbl_ETP_UL_Blended_Rate + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - GuaranteedCSV) / (DBL_1 - BOY_ETP_FUND_Blended_Rate);
                }
                t_dbl_TEST31 = t_dbl_ETP_UL_FA * t_dbl_ETP_UL_Blended_Rate + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate + t_dbl_L15 * BOY_ETP_FUND_Blended_Rate - GuaranteedCSV;
                t_dbl_TEST32 = PMAX;
                if (t_dbl_BOY_ETP_BLENDED_RATE < 0.99999)
                {
                    t_dbl_TEST32 = (t_dbl_ETP_UL_FA * t_dbl_ETP_UL_Blended_Rate - FaceAmountUL * NPRBlendedRateUL + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / (DBL_1 - BOY_ETP_FUND_Blended_Rate);
                }
                t_dbl_RES = t_dbl_ETP_UL_FA * t_dbl_ETP_UL_Blended_Rate - FaceAmountUL * NPRBlendedRateUL + t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm + t_dbl_L15 * BOY_ETP_FUND_Blended_Rate;
                t_dbl_A_FUND_TEST = AsHelper.MinOf(AsHelper.MinOf(t_dbl_TEST30, t_dbl_TEST31), AsHelper.MinOf(t_dbl_TEST32, t_dbl_RES));
                t_dbl_A_FUND_TEST = AsHelper.MaxOf(DBL_0, t_dbl_A_FUND_TEST);
                // The fund candidate adds the service account net of premium tax to the fund; for
                // example, a fund of 20000, a service account of 1000 and a rate of 0.02 give
                // 20980, before the MinOf against the fund test.
                t_dbl_NEW_ACCUM_FUND = FundValue + ServiceAccount * (DBL_1 - PremiumTaxRate);
                t_dbl_NEW_ACCUM_FUND = AsHelper.MinOf(t_dbl_A_FUND_TEST, t_dbl_NEW_ACCUM_FUND);
                t_dbl_NEW_ACCUM_FA = FaceAmountUL;
                // Strategy "03" adjusts the face only when the fund test exceeds the chosen fund,
                // that is, when the fund plus net service account set the limit.
                if (t_string_ACCUM_EXEMPT_STRATEGY == STR_03_4_YEAR_SUICIDE_LIAB_NEW && t_dbl_A_FUND_TEST > t_dbl_NEW_ACCUM_FUND)
                {
                    // These two forms solve for the face from the chosen fund. Unlike C25 and D25
                    // above, the NPR form adds the NPR-weighted UL face and divides by the ETP UL
                    // rate alone.
                    t_dbl_C25_NEW_ACCUM_FUND = (t_dbl_NEW_ACCUM_FUND * (DBL_1 - BOY_ETP_FUND_Blended_Rate) + GuaranteedCSV - t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate) / t_dbl_ETP_UL_Blended_Rate;
                    t_dbl_D25_NEW_ACCUM_FUND = (t_dbl_NEW_ACCUM_FUND * (DBL_1 - BOY_ETP_FUND_Blended_Rate) + FaceAmountUL * NPRBlendedRateUL + FaceAmountTerm * NPRBlendedRateTerm - t_dbl_ETP_TERM_FA * t_dbl_ETP_TERM_Blended_Rate) / t_dbl_ETP_UL_Blended_Rate;
                    // The solved face is the MaxOf of the two forms, floored at the issue face and
                    // then capped at the current UL face, so this path cannot raise the face above
                    // FaceAmountUL.
                    t_dbl_NEW_ACCUM_FA = AsHelper.MaxOf(t_dbl_C25_NEW_ACCUM_FUND, t_dbl_D25_NEW_ACCUM_FUND);
                    t_dbl_NEW_ACCUM_FA = AsHelper.MaxOf(IssueFaceAmountUL, t_dbl_NEW_ACCUM_FA);
                    t_dbl_NEW_ACCUM_FA = AsHelper.MinOf(FaceAmountUL, t_dbl_NEW_ACCUM_FA);
                }
            }
            // The results are written into the dictionary that was passed in, so the caller sees
            // them through the same reference that is returned; R15 goes under
            // AccumulationFundValueKey on every path.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFundValueKey", t_dbl_NEW_ACCUM_FUND);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey", t_dbl_NEW_ACCUM_FA);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AccumulationFundValueKey", t_dbl_R15);
            return ScenarioDataCollection;
        }
    }
}
