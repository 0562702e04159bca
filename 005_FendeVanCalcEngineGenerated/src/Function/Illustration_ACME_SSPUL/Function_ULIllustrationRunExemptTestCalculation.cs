/*
 * Picks which exempt-test routine runs for the current illustration entry and returns the scenario
 * dictionary that routine gives back. It reads the death benefit option code for the entry from
 * the input arrays stored in the scenario dictionary, using the illustration month minus one as
 * the list index. Code "05" sends the call to Function_ULIllustrationRunFacePlusFundExemptTest
 * with the caller's RedatingFlag. Any other code sends it to
 * Function_ULIllustrationRunIndexedExemptTest with the flag fixed at false. The constants are set
 * up before any dictionary reads, and exactly one of the two routines runs per call.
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
    public static class Function_ULIllustrationRunExemptTestCalculation
    {
        
        /// <summary>
        /// The IAsHelper instance is fetched from the Ninject kernel once, when the static class is
        /// first initialised, and every call to Execute shares it; all numeric conversion and
        /// dictionary lookup in this class goes through it.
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
            System.Collections.Generic.Dictionary<System.String, System.Object> InputArraysCollection;
            System.Int32 t_int_IllustrationMonth;
            System.Int32 t_int_PolicyYear;
            System.Collections.Generic.List<System.String> DeathBenefitOptionArray;
            System.String t_string_DEATH_BENEFIT_OPTION;
            // Each named constant is given its value here, before any input is read, so every
            // later comparison sees the value set in this block rather than a default. Strings go
            // through Convert.ToString and numbers and booleans through AsHelper.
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
            // STR_05_4 holds "05", the one death benefit option code that this method checks; the
            // routing at the end of the method compares against it with == and !=.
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
            // The explicit cast requires the object stored under InputArraysCollectionKey to be a
            // Dictionary<string, object>; a value of any other type makes the cast throw
            // InvalidCastException before any routing happens.
            InputArraysCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            // The illustration month is read from the scenario dictionary and converted with
            // AsHelper.ToInt, because the dictionary stores values as object.
            t_int_IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            // The month minus one becomes the zero-based list index for the per-entry arrays; for
            // example, month 1 reads element 0 and month 12 reads element 11.
            t_int_PolicyYear = t_int_IllustrationMonth - 1;
            DeathBenefitOptionArray = new List<String>((Int32)AsHelper.ToInt(0));
            DeathBenefitOptionArray.AddRange(Enumerable.Repeat(Convert.ToString(""), (Int32)AsHelper.ToInt(0)));
            // The list stored under DeathBenefitOptionArrayKey replaces the list built just above,
            // so the option code comes from the caller's data; the stored value must be a
            // List<string> for the cast to succeed.
            DeathBenefitOptionArray = (List<System.String>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");
            // The element at the computed index is passed through Convert.ToString, so the
            // comparisons below work on a string such as "05".
            t_string_DEATH_BENEFIT_OPTION = Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArray, (Int32)t_int_PolicyYear));
            // Code "05" routes to the face-plus-fund exempt test, and the caller's RedatingFlag is
            // forwarded, which lets that routine choose between its normal and restart blended
            // rates.
            if (t_string_DEATH_BENEFIT_OPTION == STR_05_4)
            {
                // ScenarioDataCollection is replaced with the callee's return value, so any later
                // use in this method sees whatever dictionary that routine hands back.
                ScenarioDataCollection = Function_ULIllustrationRunFacePlusFundExemptTest.Execute(illusCtx, RedatingFlag, ScenarioDataCollection);
            }
            // This test is the exact complement of the one above and uses the same string, which
            // is not read again after the first call, so exactly one of the two routines runs for
            // each call.
            if (t_string_DEATH_BENEFIT_OPTION != STR_05_4)
            {
                // BL_FALSE is passed in place of RedatingFlag, so the indexed exempt test always
                // receives false, whatever the caller passed.
                ScenarioDataCollection = Function_ULIllustrationRunIndexedExemptTest.Execute(illusCtx, BL_FALSE, ScenarioDataCollection);
            }
            // The returned dictionary is the one from whichever routine ran; in the face-plus-fund
            // case it is the same instance that was passed in, with its result keys written.
            return ScenarioDataCollection;
        }
    }
}
