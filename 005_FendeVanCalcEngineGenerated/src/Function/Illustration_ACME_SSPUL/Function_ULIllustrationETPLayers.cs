/*
 * Builds the ETP layer data for a UL illustration and stores it as a new dictionary under
 * "ETPsDataCollectionKey" in the container that was passed in. Execute reads the segment
 * dictionary and walks every base and main-insured term segment GUID. Segments whose product code
 * is "04" feed the UL layer and the tobacco, gender and table-rating outputs, while segments whose
 * code is "08" feed the TERM layer and its juvenile settings. UL and FUND layers always carry one
 * entry and are marked active. The TERM layer gets an entry only when the "08" face amounts sum
 * above zero, and every rate and blended rate is written as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationETPLayers
    {
        /// <summary>
        /// Resolved once, when the class is first used, from the shared Ninject kernel, and every
        /// conversion and dictionary lookup in Execute goes through it. If the kernel cannot supply
        /// an IAsHelper, the static initializer throws, so the type initialization fails and no
        /// call to Execute can run.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Mutates DataContainerCollection in place and returns the same instance, so callers see
        /// the new entry whether or not they use the return value. It needs the container to hold a
        /// segment dictionary under "SegmentsDataCollectionKey" with the per-GUID keys read below.
        /// </summary>
        public static Dictionary<string, object>
            Execute( IllustrationContext illusCtx,  Dictionary<string, object>  DataContainerCollection )
        {
            double UL_MAX_FACEAMOUNT = AsHelper.ToDouble(999999999999L);
            // With the value 1, this sizes each UL and FUND array to a single element, sets the UL
            // and FUND active counts, and becomes the TERM active count when a TERM entry is
            // added.
            int NUM_LAYERS_WITH_ETP = AsHelper.ToInt(1);
            double UNDEFINED_RATE = AsHelper.ToDouble(1);
            // Zero seed for every face-amount sum, rate and blended rate below, so any rate output
            // that no segment changes is written as 0.
            double MIN_ZERO_RATE = AsHelper.ToDouble(0);
            // Zero used for list capacities, repeat counts and integer defaults; it also makes the
            // TERM arrays start empty.
            int MIN_ZERO = AsHelper.ToInt(0);
            int POLICY_YEAR_ZERO = AsHelper.ToInt(-1);
            double DEFAULT_TO_BLANK = AsHelper.ToDouble(-1);
            string CHECKED = Convert.ToString("CHECKED");
            string UNCHECKED = Convert.ToString("UNCHECKED");
            bool TRUE = AsHelper.ToBool(true);
            bool FALSE = AsHelper.ToBool(false);
            string PRODUCT_CODE_ACE = Convert.ToString("01");
            string PRODUCT_CODE_ACER = Convert.ToString("00");
            int MONTH_1 = AsHelper.ToInt(1);
            int MONTH_0 = AsHelper.ToInt(0);
            // Placeholder for the juvenile tobacco values; it survives into the output only for
            // the TERM layer, and only when no "08" segment is found.
            string STRING_NA = Convert.ToString("NA");
            double PI = AsHelper.ToDouble(3.141592);
            int LAYER_RATE_ZERO = AsHelper.ToInt(2);
            string PRODUCT_CODE_1 = Convert.ToString("01");
            string PRODUCT_CODE_2 = Convert.ToString("02");
            string PRODUCT_CODE_FAST_TRACK = Convert.ToString("01");
            string PRODUCT_CODE_SUFFICIENT = Convert.ToString("02");
            string PRODUCT_CODE_BASE = Convert.ToString("01");
            string PRODUCT_CODE_BASIS = Convert.ToString("03");
            string PRODUCT_CODE_BASIC = Convert.ToString("01");
            string PRODUCT_CODE_MEDICAL = Convert.ToString("12");
            string PRODUCT_CODE_T10 = Convert.ToString("T10");
            string PRODUCT_CODE_T10RPB = Convert.ToString("T10RPB");
            string PRODUCT_CODE_T15 = Convert.ToString("T15");
            string PRODUCT_CODE_T20 = Convert.ToString("T20");
            string PRODUCT_CODE_T30 = Convert.ToString("T30");
            string PRODUCT_CODE_MORTENSEN = Convert.ToString("01");
            string PRODUCT_CODE_CANVYS = Convert.ToString("02");
            string PRODUCT_CODE_RT = Convert.ToString("03");
            string PRODUCT_CODE_VANTAGE = Convert.ToString("01");
            string PRODUCT_CODE_FUTURITY = Convert.ToString("03");
            string PRODUCT_CODE_UNIVERSAL = Convert.ToString("02");
            string PRODUCT_CODE_SUPERSTAR = Convert.ToString("04");
            string PRODUCT_CODE_ENDOWMENT = Convert.ToString("37");
            string PRODUCT_CODE_1UK = Convert.ToString("01");
            string PRODUCT_CODE_LIFE_37 = Convert.ToString("35");
            string PRODUCT_CODE_20ANNUITY = Convert.ToString("20");
            string PRODUCT_CODE_RENEWABLE = Convert.ToString("07");
            string PRODUCT_CODE_RENEWABLE_0 = Convert.ToString("00");
            string PRODUCT_CODE_PREFERRED_NT = Convert.ToString("01");
            string PRODUCT_CODE_SELECT_NT = Convert.ToString("02");
            string PRODUCT_CODE_PREFERRED_T = Convert.ToString("01");
            string PRODUCT_CODE_SELECT_T = Convert.ToString("02");
            string PRODUCT_CODE_WP = Convert.ToString("00");
            string PRODUCT_CODE_ADB = Convert.ToString("11");
            string PRODUCT_CODE_WADB = Convert.ToString("10");
            string PRODUCT_CODE_T10DC = Convert.ToString("79");
            string PRODUCT_CODE_1ST10YS = Convert.ToString("01");
            string PRODUCT_CODE_4ST10YS = Convert.ToString("04");
            string PRODUCT_CODE_T22 = Convert.ToString("71");
            string PRODUCT_CODE_RT2 = Convert.ToString("34");
            string PRODUCT_CODE_MALE_NT = Convert.ToString("01");
            string PRODUCT_CODE_FEMALE_NT = Convert.ToString("02");
            string PRODUCT_CODE_MALE_NS = Convert.ToString("03");
            string PRODUCT_CODE_FEMALE_NS = Convert.ToString("04");
            string PRODUCT_CODE_MALE_T = Convert.ToString("01");
            string PRODUCT_CODE_FEMALE_T = Convert.ToString("02");
            string PRODUCT_CODE_RT1 = Convert.ToString("34");
            string PRODUCT_CODE_CHILD_1 = Convert.ToString("300");
            string PRODUCT_CODE_CHILD_2 = Convert.ToString("341");
            string PRODUCT_CODE_CHILD_3 = Convert.ToString("301");
            string PRODUCT_CODE_CHILD_4 = Convert.ToString("340");
            string PRODUCT_CODE_CHILD_5 = Convert.ToString("701");
            string PRODUCT_CODE_CHILD_6 = Convert.ToString("700");
            string PRODUCT_CODE_VANTAGE_CORPORATE = Convert.ToString("3401");
            string PRODUCT_CODE_VANTAGE_BUSINESS = Convert.ToString("3402");
            string PRODUCT_CODE_VANTAGE_GROUP = Convert.ToString("3403");
            string PRODUCT_CODE_VARIABLE_UNIVERSAL_LIFE = Convert.ToString("131");
            string PRODUCT_CODE_SL_OASIS_UL = Convert.ToString("137");
            string PRODUCT_CODE_SMART_TERM = Convert.ToString("520");
            string PRODUCT_CODE_SMART_TERM_PLUS = Convert.ToString("530");
            string PRODUCT_CODE_UL = Convert.ToString("700");
            string PRODUCT_CODE_ROYAL_UL = Convert.ToString("701");
            string PRODUCT_CODE_100P = Convert.ToString("01");
            string PRODUCT_CODE_110P = Convert.ToString("02");
            string PRODUCT_CODE_100PUL = Convert.ToString("01");
            string PRODUCT_CODE_HPUL = Convert.ToString("02");
            string PRODUCT_CODE_SPUL = Convert.ToString("03");
            string PRODUCT_CODE_98PUL = Convert.ToString("01");
            string PRODUCT_CODE_VUL = Convert.ToString("02");
            string PRODUCT_CODE_FASTUL = Convert.ToString("01");
            string PRODUCT_CODE_PRIMEUL = Convert.ToString("02");
            string PRODUCT_CODE_BALANCEUL = Convert.ToString("03");
            string PRODUCT_CODE_PLAN1UL = Convert.ToString("04");
            string PRODUCT_CODE_PLAN2UL = Convert.ToString("05");
            string PRODUCT_CODE_CORP = Convert.ToString("01");
            string PRODUCT_CODE_BUSN = Convert.ToString("02");
            string PRODUCT_CODE_PERSL = Convert.ToString("03");
            // The loop matches segments by string value only, so this "04" is the code that routes
            // a segment into the UL layer totals, even though other constants here hold the same
            // text.
            string PRODUCT_CODE_SELPAY = Convert.ToString("04");
            string PRODUCT_CODE_TTADD = Convert.ToString("22");
            string PRODUCT_CODE_2N10S = Convert.ToString("34");
            string PRODUCT_CODE_X = Convert.ToString("75");
            string PRODUCT_CODE_N = Convert.ToString("76");
            string PRODUCT_CODE_T = Convert.ToString("77");
            string PRODUCT_CODE_MO = Convert.ToString("78");
            // A segment whose product code equals this "08" is summed into the TERM layer and
            // supplies its juvenile rules.
            string PRODUCT_CODE_PERM = Convert.ToString("08");
            string PRODUCT_CODE_UNIVERSAL_ADD_ON = Convert.ToString("80");
            string PRODUCT_CODE_COI = Convert.ToString("01");
            string PRODUCT_CODE_FA = Convert.ToString("02");
            int NUM_PRODUCTS_TO_CONVERT = AsHelper.ToInt(3);
            int DURATION_ONE_ARRAY = AsHelper.ToInt(1);
            int DURATION_TWO_ARRAY = AsHelper.ToInt(2);

            // The cast throws InvalidCastException if the entry is some other type; every later
            // lookup reads from this dictionary.
            Dictionary<string, object>  SegmentsDataCollection = (Dictionary<string, object> )AsHelper.ItemAtIndex(DataContainerCollection, "SegmentsDataCollectionKey");
            Dictionary<string, object>  ETPsDataCollection = new Dictionary<string, object> ();
            double TotalBaseSegmentFA = MIN_ZERO_RATE;
            double TotalTermSegmentFA = MIN_ZERO_RATE;
            int CurrentPolicyYear = MIN_ZERO;
            List<string> BaseSegmentsGUIDArray = new List<string>(MIN_ZERO);
            BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), MIN_ZERO));
            // The list read from the segment dictionary replaces the empty list built just above.
            BaseSegmentsGUIDArray = (List<string> )AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
            List<string> TermSegmentsGUIDArray = new List<string>(MIN_ZERO);
            TermSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), MIN_ZERO));
            // Main-insured term segment GUIDs; these are appended after the base GUIDs for the
            // loop.
            TermSegmentsGUIDArray = (List<string> )AsHelper.ItemAtIndex(SegmentsDataCollection, "MainInsuredTermSegmentsGUIDArrayKey");
            // The combined list is a fresh copy of the base list, so the append works on a
            // separate list, not on the one stored under "BaseSegmentsGUIDArrayKey". Order is base
            // GUIDs first, then term GUIDs, and that order decides which segment wins the
            // last-value assignments in the loop.
            List<string> SegmentsGUIDArray = new List<string>(BaseSegmentsGUIDArray);
            AsHelper.AppendTo(ref SegmentsGUIDArray, TermSegmentsGUIDArray);
            string ETPJuvenileTobaccoUL = STRING_NA;
            string ETPJuvenileTobaccoTerm = STRING_NA;
            string ETPJuvenileTobaccoFund = STRING_NA;
            int ETPJuvenileAttainedAgeLimitUL = MIN_ZERO;
            int ETPJuvenileAttainedAgeLimitTerm = MIN_ZERO;
            int ETPJuvenileAttainedAgeLimitFund = MIN_ZERO;
            // Issue age, tobacco basis, gender and table rating of the last "04" segment seen.
            // They keep these empty or zero defaults when there is none.
            int BaseTermIssueAge = MIN_ZERO;
            string BaseTobaccoTermSegment = string.Empty;
            string BaseGenderTermSegment = string.Empty;
            double BaseMortalityTermSegment = MIN_ZERO_RATE;
            int BaseFundIssueAge = MIN_ZERO;

            // Loop bound is the combined GUID count plus zero. With no segments the loop never
            // runs: the UL issue age and face amount stay 0, tobacco and gender stay empty, and
            // the TERM layer stays inactive.
            int _c1 = AsHelper.ToInt(AsHelper.ToInt((SegmentsGUIDArray).Count) + AsHelper.ToInt(MIN_ZERO));
            for( int _i1 = AsHelper.ToInt(0); _i1 < AsHelper.ToInt(_c1); _i1++ )
            {
                int SegmentI = AsHelper.ToInt(_i1);
                // Each per-segment value lives under a prefix joined to the GUID. For GUID "abc",
                // the amount key is "SegmentAmount_abc" and the product code key is
                // "SegmentProductCode_abc".
                string SegmentKeyGUID = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsGUIDArray, SegmentI));
                string EffProductCodeKey = Convert.ToString("SegmentProductCode_" + Convert.ToString(SegmentKeyGUID));
                string EffProductCode = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, EffProductCodeKey));
                string segmentAmountKey = Convert.ToString("SegmentAmount_" + Convert.ToString(SegmentKeyGUID));
                string EffIssueAgeKey = Convert.ToString("EffIssueAge_" + Convert.ToString(SegmentKeyGUID));
                segmentAmountKey = Convert.ToString("SegmentAmount_" + Convert.ToString(SegmentKeyGUID));
                string EffTobaccoPremiumBasisKey = Convert.ToString("EffTobaccoPremiumBasis_" + Convert.ToString(SegmentKeyGUID));
                string EffGenderKey = Convert.ToString("EffGender_" + Convert.ToString(SegmentKeyGUID));
                string EffPermTableRatingKey = Convert.ToString("EffPermTableRating_" + Convert.ToString(SegmentKeyGUID));
                // A product code cannot equal both "04" and "08", so each segment enters at most
                // one of the two branches. Codes other than these two are skipped.
                if(AsHelper.ToBool(EffProductCode== PRODUCT_CODE_SELPAY))
                {
                    // Face amounts of all "04" segments add up. For example, 100000 and 50000 give
                    // TotalTermSegmentFA = 150000, which later becomes the single UL face amount.
                    double TotalTermFA = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection, segmentAmountKey));
                    TotalTermSegmentFA = AsHelper.ToDouble(TotalTermSegmentFA + TotalTermFA);
                    // These assignments overwrite on each "04" segment, so the last one in GUID
                    // order supplies the values. The same issue-age entry sets both the UL issue
                    // age and the FUND issue age.
                    BaseTermIssueAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAgeKey));
                    BaseTobaccoTermSegment = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, EffTobaccoPremiumBasisKey));
                    BaseGenderTermSegment = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, EffGenderKey));
                    BaseMortalityTermSegment = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection, EffPermTableRatingKey));
                    BaseFundIssueAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAgeKey));
                }
                if(AsHelper.ToBool(EffProductCode== PRODUCT_CODE_PERM))
                {
                    // Face amounts of all "08" segments add up into TotalBaseSegmentFA. That sum
                    // decides whether a TERM entry exists at all.
                    double TotalBaseFA = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection, segmentAmountKey));
                    TotalBaseSegmentFA = AsHelper.ToDouble(TotalBaseSegmentFA + TotalBaseFA);
                    // CurrentPolicyYear takes the segment's "EffIssueAge_" entry and is used only
                    // as the TERM layer's issue age. When there are several "08" segments, the
                    // last one wins.
                    CurrentPolicyYear = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAgeKey));
                    string ActualSegmentCalcRulesMapKey = Convert.ToString("ULSegmentCalculationRulesMap_" + Convert.ToString(SegmentKeyGUID));
                    // The segment's own rules map, looked up under "ULSegmentCalculationRulesMap_"
                    // plus the GUID. It must be a Dictionary<string, object> or the cast throws.
                    Dictionary<string, object>  SegmentCalculationRulesMap = (Dictionary<string, object> )AsHelper.ItemAtIndex(SegmentsDataCollection, ActualSegmentCalcRulesMapKey);
                    // The TERM juvenile tobacco value and age limit come from this map. They
                    // replace the "NA" and 0 defaults, and the last "08" segment wins.
                    ETPJuvenileTobaccoTerm = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentCalculationRulesMap, "JuvenileTobaccoForETPFromMap"));
                    ETPJuvenileAttainedAgeLimitTerm = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentCalculationRulesMap, "JuvenileAttainedAgeLimitFromMap"));
                }
            }
            // The UL juvenile settings are read once, after the loop, from base-level keys of the
            // segment dictionary. The FUND layer then copies the same two values.
            ETPJuvenileTobaccoUL = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForETPKey"));
            ETPJuvenileAttainedAgeLimitUL = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForETPKey"));
            ETPJuvenileTobaccoFund = ETPJuvenileTobaccoUL;
            ETPJuvenileAttainedAgeLimitFund = ETPJuvenileAttainedAgeLimitUL;
            List<int?>  ETP_UL_IssueAge_Array = new List<int?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            List<int?>  ETP_UL_Duration_Array = new List<int?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            List<double?>  ETP_UL_Rate_Array = new List<double?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            List<double?>  ETP_UL_Rate_Restart_Array = new List<double?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            List<double?>  ETP_UL_FA_Array = new List<double?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            // Each UL array is rebuilt as an empty list and then filled by AddRange with
            // NUM_LAYERS_WITH_ETP copies of zero. Every UL array therefore holds exactly one 0 at
            // this point.
            ETP_UL_IssueAge_Array = new List<int?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            ETP_UL_IssueAge_Array.AddRange(Enumerable.Repeat<int?>(new int?(MIN_ZERO), AsHelper.ToInt(NUM_LAYERS_WITH_ETP)));
            ETP_UL_Duration_Array = new List<int?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            ETP_UL_Duration_Array.AddRange(Enumerable.Repeat<int?>(new int?(MIN_ZERO), AsHelper.ToInt(NUM_LAYERS_WITH_ETP)));
            ETP_UL_Rate_Array = new List<double?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            ETP_UL_Rate_Array.AddRange(Enumerable.Repeat<double?>(new double?(MIN_ZERO_RATE), AsHelper.ToInt(NUM_LAYERS_WITH_ETP)));
            ETP_UL_Rate_Restart_Array = new List<double?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            ETP_UL_Rate_Restart_Array.AddRange(Enumerable.Repeat<double?>(new double?(MIN_ZERO_RATE), AsHelper.ToInt(NUM_LAYERS_WITH_ETP)));
            ETP_UL_FA_Array = new List<double?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            ETP_UL_FA_Array.AddRange(Enumerable.Repeat<double?>(new double?(MIN_ZERO_RATE), AsHelper.ToInt(NUM_LAYERS_WITH_ETP)));
            AsHelper.Resize<int?>(ref ETP_UL_IssueAge_Array, AsHelper.GetMinLength(ETP_UL_IssueAge_Array));
            // Adds the "04" issue age to each element. Starting from the single 0, an issue age of
            // 35 gives [35], and with no "04" segment the result is [0].
            for (int _i111 = 0; _i111 < ETP_UL_IssueAge_Array.Count; _i111++)
            {
                ETP_UL_IssueAge_Array[_i111] =  ETP_UL_IssueAge_Array[_i111] + BaseTermIssueAge;
            }   ;
            AsHelper.Resize<double?>(ref ETP_UL_FA_Array, AsHelper.GetMinLength(ETP_UL_FA_Array));
            for (int _i112 = 0; _i112 < ETP_UL_FA_Array.Count; _i112++)
            {
                // The explicit cast unwraps the nullable element, which was filled with 0 above.
                // The single element becomes the "04" face-amount sum, for example [150000].
                ETP_UL_FA_Array[_i112] = (double)ETP_UL_FA_Array[_i112] + TotalTermSegmentFA;
            }   ;
            // The UL layer is reported active with one entry whatever segments were found.
            int ETP_UL_Active = NUM_LAYERS_WITH_ETP;
            // Capacity 0 and zero repeats leave every TERM array empty, so TERM entries exist only
            // if the branch below adds them.
            List<int?>  ETP_TERM_IssueAge_Array = new List<int?>(AsHelper.ToInt(MIN_ZERO));
            ETP_TERM_IssueAge_Array.AddRange(Enumerable.Repeat<int?>(new int?(MIN_ZERO), AsHelper.ToInt(MIN_ZERO)));
            List<int?>  ETP_TERM_Duration_Array = new List<int?>(AsHelper.ToInt(MIN_ZERO));
            ETP_TERM_Duration_Array.AddRange(Enumerable.Repeat<int?>(new int?(MIN_ZERO), AsHelper.ToInt(MIN_ZERO)));

            List<double?> ETP_TERM_Rate_Array = new List<double?>(AsHelper.ToInt(MIN_ZERO));
            ETP_TERM_Rate_Array.AddRange(Enumerable.Repeat<double?> (new double?(MIN_ZERO_RATE), AsHelper.ToInt(MIN_ZERO)));
            List<double?> ETP_TERM_Rate_Restart_Array = new List<double?>(AsHelper.ToInt(MIN_ZERO));
            ETP_TERM_Rate_Restart_Array.AddRange(Enumerable.Repeat<double?> (new double?(MIN_ZERO_RATE), AsHelper.ToInt(MIN_ZERO)));
            List<double?> ETP_TERM_FA_Array = new List<double?>(AsHelper.ToInt(MIN_ZERO));
            ETP_TERM_FA_Array.AddRange(Enumerable.Repeat<double?> (new double?(MIN_ZERO_RATE), AsHelper.ToInt(MIN_ZERO)));
            int ETP_TERM_Active = MIN_ZERO;
            // The test is strictly greater than zero, so a zero or negative "08" total leaves the
            // TERM arrays empty and ETP_TERM_Active at 0. For example, an "08" total of 250000
            // with issue age 40 gives issue age [40], duration [0], rates [0], face amount
            // [250000], and active 1.
            if(AsHelper.ToBool(TotalBaseSegmentFA > MIN_ZERO_RATE))
            {
                ETP_TERM_Active = AsHelper.ToInt(NUM_LAYERS_WITH_ETP);
                ETP_TERM_IssueAge_Array.Add(new int? (CurrentPolicyYear));
                ETP_TERM_Duration_Array.Add(new int? (MIN_ZERO));
                ETP_TERM_Rate_Array.Add(new double? (MIN_ZERO_RATE));
                ETP_TERM_Rate_Restart_Array.Add(new double? (MIN_ZERO_RATE));
                ETP_TERM_FA_Array.Add(new double? (TotalBaseSegmentFA));
            }
            // FUND arrays hold one zero each, like UL. Only the issue age is changed below, so the
            // FUND duration, rates and face amount go out as [0].
            List<int?>  ETP_FUND_IssueAge_Array = new List<int?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            ETP_FUND_IssueAge_Array.AddRange(Enumerable.Repeat<int?>(new int?(MIN_ZERO), AsHelper.ToInt(NUM_LAYERS_WITH_ETP)));
            List<int?> ETP_FUND_Duration_Array = new List<int?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            ETP_FUND_Duration_Array.AddRange(Enumerable.Repeat<int?>(new int?(MIN_ZERO), AsHelper.ToInt(NUM_LAYERS_WITH_ETP)));
            List<double?>  ETP_FUND_Rate_Array = new List<double?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            ETP_FUND_Rate_Array.AddRange(Enumerable.Repeat<double?>(new double?(MIN_ZERO_RATE), AsHelper.ToInt(NUM_LAYERS_WITH_ETP)));
            List<double?>  ETP_FUND_Rate_Restart_Array = new List<double?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            ETP_FUND_Rate_Restart_Array.AddRange(Enumerable.Repeat<double?>(new double?(MIN_ZERO_RATE), AsHelper.ToInt(NUM_LAYERS_WITH_ETP)));
            List<double?>  ETP_FUND_FA_Array = new List<double?>(AsHelper.ToInt(NUM_LAYERS_WITH_ETP));
            ETP_FUND_FA_Array.AddRange(Enumerable.Repeat<double?>(new double?(MIN_ZERO_RATE), AsHelper.ToInt(NUM_LAYERS_WITH_ETP)));
            AsHelper.Resize<int?>(ref ETP_FUND_IssueAge_Array, AsHelper.GetMinLength(ETP_FUND_IssueAge_Array));
            for (int _i113 = 0; _i113 < ETP_FUND_IssueAge_Array.Count; _i113++)
            {
                // The FUND issue age takes the same "04" issue age as the UL layer, for example
                // [35].
                ETP_FUND_IssueAge_Array[_i113] =  ETP_FUND_IssueAge_Array[_i113] + BaseFundIssueAge;
            }   ;
            // The FUND layer is reported active with one entry unconditionally.
            int ETP_FUND_Active = NUM_LAYERS_WITH_ETP;
            // A fixed label stored as is under "ETPRateDescriptionKey".
            string ETPRateDescription = Convert.ToString("SLF_UL_ETP_ANB");
            // Every blended rate and segment amount below starts at zero and is written out
            // unchanged.
            double ETP_FUND_Blended_Rate = MIN_ZERO_RATE;
            double ETP_FUND_RESTART_Blended_Rate = MIN_ZERO_RATE;
            double ETP_UL_Blended_Rate = MIN_ZERO_RATE;
            double ETP_UL_RESTART_Blended_Rate = MIN_ZERO_RATE;
            double ETP_TERM_Blended_Rate = MIN_ZERO_RATE;
            double ETP_TERM_RESTART_Blended_Rate = MIN_ZERO_RATE;
            double FA_UL_SegmentAmount = MIN_ZERO_RATE;
            double FA_TERM_SegmentAmount = MIN_ZERO_RATE;
            // Dictionary.Add throws on a duplicate key. Every key added here is distinct, and
            // ETPsDataCollection is new on each call, so none of these Adds can clash.
            ETPsDataCollection.Add("FA_UL_SegmentAmountKey", FA_UL_SegmentAmount);
            ETPsDataCollection.Add("FA_TERM_SegmentAmountKey", FA_TERM_SegmentAmount);
            ETPsDataCollection.Add("ETP_FUND_Blended_RateKey", ETP_FUND_Blended_Rate);
            ETPsDataCollection.Add("ETP_FUND_RESTART_Blended_RateKey", ETP_FUND_RESTART_Blended_Rate);
            ETPsDataCollection.Add("ETP_UL_Blended_RateKey", ETP_UL_Blended_Rate);
            ETPsDataCollection.Add("ETP_UL_RESTART_Blended_RateKey", ETP_UL_RESTART_Blended_Rate);
            ETPsDataCollection.Add("ETP_TERM_Blended_RateKey", ETP_TERM_Blended_Rate);
            ETPsDataCollection.Add("ETP_TERM_RESTART_Blended_RateKey", ETP_TERM_RESTART_Blended_Rate);
            ETPsDataCollection.Add("ETPRateDescriptionKey", ETPRateDescription);
            // Tobacco basis, gender and table rating come from the last "04" segment. They are
            // empty strings and 0 when no such segment exists.
            ETPsDataCollection.Add("ETP_TobaccoPremiumBasisKey", BaseTobaccoTermSegment);
            ETPsDataCollection.Add("ETP_GenderKey", BaseGenderTermSegment);
            ETPsDataCollection.Add("ETP_TableRatingKey", BaseMortalityTermSegment);
            // The lists are stored by reference, so later code that edits these entries edits the
            // same list objects built above.
            ETPsDataCollection.Add("ETP_UL_IssueAge_ArrayKey", ETP_UL_IssueAge_Array);
            ETPsDataCollection.Add("ETP_UL_Duration_ArrayKey", ETP_UL_Duration_Array);
            ETPsDataCollection.Add("ETP_UL_Rate_ArrayKey", ETP_UL_Rate_Array);
            ETPsDataCollection.Add("ETP_UL_Rate_Restart_ArrayKey", ETP_UL_Rate_Restart_Array);
            ETPsDataCollection.Add("ETP_UL_FA_ArrayKey", ETP_UL_FA_Array);
            ETPsDataCollection.Add("ETP_UL_ActiveKey", ETP_UL_Active);
            ETPsDataCollection.Add("ETP_TERM_IssueAge_ArrayKey", ETP_TERM_IssueAge_Array);
            ETPsDataCollection.Add("ETP_TERM_Duration_ArrayKey", ETP_TERM_Duration_Array);
            ETPsDataCollection.Add("ETP_TERM_Rate_ArrayKey", ETP_TERM_Rate_Array);
            ETPsDataCollection.Add("ETP_TERM_Rate_Restart_ArrayKey", ETP_TERM_Rate_Restart_Array);
            ETPsDataCollection.Add("ETP_TERM_FA_ArrayKey", ETP_TERM_FA_Array);
            // Consumers can read this 0 or 1 to know whether the TERM arrays are empty or hold one
            // entry.
            ETPsDataCollection.Add("ETP_TERM_ActiveKey", ETP_TERM_Active);
            ETPsDataCollection.Add("ETP_FUND_IssueAge_ArrayKey", ETP_FUND_IssueAge_Array);
            ETPsDataCollection.Add("ETP_FUND_Duration_ArrayKey", ETP_FUND_Duration_Array);
            ETPsDataCollection.Add("ETP_FUND_Rate_ArrayKey", ETP_FUND_Rate_Array);
            ETPsDataCollection.Add("ETP_FUND_Rate_Restart_ArrayKey", ETP_FUND_Rate_Restart_Array);
            ETPsDataCollection.Add("ETP_FUND_FA_ArrayKey", ETP_FUND_FA_Array);
            ETPsDataCollection.Add("ETP_FUND_ActiveKey", ETP_FUND_Active);
            // The UL and FUND juvenile entries always carry the base-level values read after the
            // loop. The TERM entries carry the rules-map values, or "NA" and 0 when there is no
            // "08" segment.
            ETPsDataCollection.Add("ETP_UL_JuvenileTobaccoKey", ETPJuvenileTobaccoUL);
            ETPsDataCollection.Add("ETP_TERM_JuvenileTobaccoKey", ETPJuvenileTobaccoTerm);
            ETPsDataCollection.Add("ETP_FUND_JuvenileTobaccoKey", ETPJuvenileTobaccoFund);
            ETPsDataCollection.Add("ETP_UL_JuvenileAttainedAgeLimitKey", ETPJuvenileAttainedAgeLimitUL);
            ETPsDataCollection.Add("ETP_TERM_JuvenileAttainedAgeLimitKey", ETPJuvenileAttainedAgeLimitTerm);
            ETPsDataCollection.Add("ETP_FUND_JuvenileAttainedAgeLimitKey", ETPJuvenileAttainedAgeLimitFund);

            // Indexer assignment overwrites any existing entry instead of throwing, so calling
            // Execute again replaces the earlier ETP collection in the same container.
            DataContainerCollection["ETPsDataCollectionKey"] = ETPsDataCollection;
            return DataContainerCollection;
        }
    }
}
