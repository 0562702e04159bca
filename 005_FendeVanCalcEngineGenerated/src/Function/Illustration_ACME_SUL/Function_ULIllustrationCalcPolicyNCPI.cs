/*
 * Adds up the monthly net cost of insurance for a policy across its coverage segments for one
 * illustration month. The base segment GUIDs and then the term segment GUIDs are combined into one
 * list. Each segment's status code is looked up in SegmentsDataCollection, and only segments with
 * code "01" or "04" are priced through Function_ULIllustrationCalcSegmentNCPI. The full-year flat
 * extra is added once to that sum, and the result is written to ScenarioDataCollection under
 * NCPIKey. The same amount is also added to the running total under PolicyNCPIKey. The dictionary
 * passed in is updated in place and returned.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class Function_ULIllustrationCalcPolicyNCPI
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized, then shared
        /// by every call; all lookups, conversions and writes below go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Function executor for function: Function_ULIllustrationCalcPolicyNCPI
        /// </summary>         
        /// <param name="illusCtx">Reference to the current IllustrationContext</param>
        /// <param name="IllustrationMonth">Function parameter</param>
        /// <param name="ScenarioDataCollection">Function parameter</param>
        /// <returns>Returns the value of the Function</returns>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int IllustrationMonth, Dictionary<string, object> ScenarioDataCollection)
        {
            // Of the constants below, the status filter in the loop uses TERMINAL_ILLNESS_NO
            // ("01") and TERMINAL_ILLNESS_PD_EXERCISE ("04"), and the policy sum starts from ZERO.
            double MAXIMUM_NUMBER = AsHelper.ToDouble(999999999999L);
            int ONE = AsHelper.ToInt(1);
            double DAYS_IN_YEAR = AsHelper.ToDouble(1);
            double ZERO = AsHelper.ToDouble(0);
            
            int SIGN_POSITIVE = AsHelper.ToInt(0);
            int SIGN_NEGATIVE = AsHelper.ToInt(-1);
            double OUT_OF_BOUND_NEGATIVE_NUMBER = AsHelper.ToDouble(-1);
            String CHECKED = Convert.ToString("CHECKED");
            String UNCHECKED = Convert.ToString("UNCHECKED");
            bool FALSE = AsHelper.ToBool(true);
            bool TRUE = AsHelper.ToBool(false);
            String MIDPOINT_CODE = Convert.ToString("01");
            String MANUAL_SEGMENT_MATURITY = Convert.ToString("00");
            int FIVE_SEGMENTS_COUNT = AsHelper.ToInt(1);
            int NO_SEGMENTS = AsHelper.ToInt(0);
            String NA = Convert.ToString("NA");
            double PI = AsHelper.ToDouble(3.141592);
            int TWO = AsHelper.ToInt(2);
            String COVERAGE_PHASE_CORRIDOR = Convert.ToString("01");
            String COVERAGE_PHASE_BASE = Convert.ToString("02");
            String PROGRAM_TYPE = Convert.ToString("01");
            String INCREASE = Convert.ToString("02");
            String POLICY_STATUS = Convert.ToString("01");
            String INCOME_SOURCE_INVESTMENT = Convert.ToString("03");
            String ISSUE_CODE = Convert.ToString("01");
            String MAX_MATURITY_AGE = Convert.ToString("12");
            String DEFINITION_0_T10 = Convert.ToString("T10");
            String DEFINITION_T10RPB = Convert.ToString("T10RPB");
            String DEFINITION_0_T15 = Convert.ToString("T15");
            String DEFINITION_0_T20 = Convert.ToString("T20");
            String DEFINITION_0_T30 = Convert.ToString("T30");
            String PREFERRED_NONSMOKER = Convert.ToString("01");
            String PREFERRED_SMOKER = Convert.ToString("02");
            String RATE_SOURCE_STANDARD = Convert.ToString("03");
            String CLIENT_SOURCE_NOT_SHOP = Convert.ToString("01");
            String CLIENT_SOURCE_SHOP = Convert.ToString("03");
            String RIDER_SNOWBALL_FOR_ADND = Convert.ToString("02");
            String RIDER_EBIR_65 = Convert.ToString("04");
            String RIDER_SPTIR_LF = Convert.ToString("37");
            String INCOME_BASE_CASH_VALUE = Convert.ToString("01");
            String RIDER_IR_CDR_FIVE_PERCENT = Convert.ToString("35");
            String RIDER_IR_CDR_ONE_PERCENT = Convert.ToString("20");
            String IR_CONN_LTC_IND_75_PURCHASE = Convert.ToString("07");
            String ISSUE_STATE_COUNTRY_CODE_BAHAMAS = Convert.ToString("00");
            String GUARANTEED_PRODUCT_STRUCTURE = Convert.ToString("01");
            String LEGAL_ENTITY = Convert.ToString("02");
            String OPERATION_TYPE_CODE_AE = Convert.ToString("01");
            String OPERATION_TYPE_CODE_ADND = Convert.ToString("02");
            String RIDER_CODE_BULB_BCOV = Convert.ToString("00");
            String RIDER_CODE_SLBEN = Convert.ToString("11");
            String RIDER_CODE_SLIR = Convert.ToString("10");
            String RIDER_TDPL_PAYOR = Convert.ToString("79");
            String TDPL_PAYOR_NOT_NEEDED = Convert.ToString("01");
            String TDPL_PAYOR_NEEDED = Convert.ToString("04");
            String RIDER_TDPL_INSURED = Convert.ToString("71");
            String RIDER_TERMINAL_ILLNESS = Convert.ToString("34");
            String TERMINAL_ILLNESS_NO = Convert.ToString("01");
            String TERMINAL_ILLNESS_PAYMENT = Convert.ToString("02");
            String TERMINAL_ILLNESS_EXERCISE = Convert.ToString("03");
            String TERMINAL_ILLNESS_PD_EXERCISE = Convert.ToString("04");
            String RIDER_STATUS = Convert.ToString("01");
            String RIDER_STATUS_CANCELED = Convert.ToString("02");
            String GEXSUL_ALL_PAYMENT_ILLNESS = Convert.ToString("34");
            String SL500_MARCH_2004 = Convert.ToString("300");
            String SLTIR_NOVEMBER_2013 = Convert.ToString("341");
            String IR_CONN_LTC_IND_75_2008 = Convert.ToString("301");
            String SLTIR_FEB_2012 = Convert.ToString("340");
            String LOGIC_CODE_LIFE_INCOME_MIN_PAYOUT_UNLIMITED = Convert.ToString("701");
            String LOGIC_CODE_CASH_VALUE_AVAILABLE = Convert.ToString("700");
            String TDI_LOGIC_LIFE_CALCULATION = Convert.ToString("3401");
            String TDI_LOGIC_LIFE_TERM_CALCULATION = Convert.ToString("3402");
            String TDI_LOGIC_OTHER_INTEREST_CALCULATION = Convert.ToString("3403");
            String MONTHLY_BULB_ENHANCE_RIDER_CONDITIONS_1 = Convert.ToString("131");
            String BACKDATING_BENEFIT = Convert.ToString("137");
            String ECDR_LOGIC_PROCEED_CALCULATION = Convert.ToString("520");
            String ECDR_LOGIC_90_RULE = Convert.ToString("530");
            String EDIR_PROCEEDS_CONTINGENT = Convert.ToString("700");
            String EDIR_PROCEEDS_NONCONTINGENT = Convert.ToString("701");
            String GUARANTEED_INTEREST_RATE_SURRENDER_ACTIVITY_NONE = Convert.ToString("01");
            String GUARANTEED_INTEREST_RATE_SURRENDER_ACTIVITY_APL = Convert.ToString("02");
            String RIDER_VALUE_CHANGE_SOURCE_CDR_ACCELERATION = Convert.ToString("01");
            String RIDER_VALUE_CHANGE_SOURCE_ABR_ACCELERATION = Convert.ToString("02");
            String RIDER_VALUE_CHANGE_SOURCE_STANDARD_RATE = Convert.ToString("03");
            String WITHDRAWAL_SOURCE_FUND_VALUE = Convert.ToString("01");
            String WITHDRAWAL_SOURCE_LOAN = Convert.ToString("02");
            String TERM_TYPE_LEVEL = Convert.ToString("01");
            String TERM_TYPE_DECREASING = Convert.ToString("02");
            String TERM_TYPE_INCREASING = Convert.ToString("03");
            String ANNUAL_RENEWAL_TERM = Convert.ToString("04");
            String PREMIUM_PROTECTION_GUARANTEE_TERM = Convert.ToString("05");
            String ACTUARIAL_LOAN_BALANCE = Convert.ToString("01");
            String ABR_ACTIVE_ACCUMULATION = Convert.ToString("02");
            String ABR_MATURED_ACCUMULATION = Convert.ToString("03");
            String ABR_PREMIUM_RETURN_TO_FV_ALLOWED = Convert.ToString("04");
            String SNOWBALL_FOR_ADND = Convert.ToString("22");
            String RIDER_GEXSUL = Convert.ToString("34");
            String SINGLE_LIFE = Convert.ToString("75");
            String GEXSUL_TRIGGER_LOGIC = Convert.ToString("76");
            String LIMITED_3PY_OR_MAX_FACE = Convert.ToString("77");
            String ALL_FACE = Convert.ToString("78");
            String MAXIMUM_FUNCTION_DELTA_MATH = Convert.ToString("08");
            String ACIR_ANNUAL_GUARANTEED_RATE = Convert.ToString("80");
            String STANDARD_PLAN = Convert.ToString("01");
            String ASSUMED_REBALANCING = Convert.ToString("02");
            int THREE = AsHelper.ToInt(3);
            int ZERO_ARRAY_INDEX = AsHelper.ToInt(1);
            int ONE_ARRAY_INDEX = AsHelper.ToInt(2);

            Dictionary<string,object> SegmentsDataCollection = new Dictionary<string,object>();
            // Each sub-collection is read by key and cast explicitly, so a stored value of any
            // other type throws InvalidCastException before any pricing starts.
            SegmentsDataCollection = (Dictionary<string,object>) (AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey"));
            Dictionary<string,object> MortalityDataCollection = new Dictionary<string,object>();
            MortalityDataCollection = (Dictionary<string,object>) (AsHelper.ItemAtIndex(ScenarioDataCollection, "MortalityDataCollectionKey"));
            Dictionary<string,object> ULProductCalculationRulesMap = new Dictionary<string,object>();
            ULProductCalculationRulesMap = (Dictionary<string,object>) (AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey"));
            // Year, face amount and fund value are not used here directly; they are passed
            // unchanged to every segment calculation.
            int IllustrationYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            double FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
            double FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            Dictionary<string,object> InputArraysCollection = new Dictionary<string,object>();
            InputArraysCollection = (Dictionary<string,object>) (AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey"));
           
            List<string> DeathBenefitOptionArray = new List<string>(AsHelper.ToInt(0));
            DeathBenefitOptionArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            // The lookup replaces the empty list built above, so the list actually used is the one
            // stored under DeathBenefitOptionArrayKey.
            DeathBenefitOptionArray = (List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");
            // One death benefit option is picked for this month, and every segment priced in the
            // loop uses that same option.
            String DeathBenefitOption = Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArray, IllustrationMonth));
            
            List<string> BaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            BaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
            List<string> TermSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            TermSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            TermSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "TermSegmentsGUIDArrayKey");
            
            // Copying into a new list means the append below works on a separate list, not on the
            // one held in SegmentsDataCollection; base GUIDs come first and term GUIDs follow.
            List<string> AllSegmentsGUIDArray = new List<string>(BaseSegmentsGUIDArray);
            AsHelper.AppendTo(ref AllSegmentsGUIDArray, TermSegmentsGUIDArray);
            
            Dictionary<string, object> NCPICollection = new Dictionary<string, object>();
            Dictionary<string, object> DEBUG_NCPICollection = new Dictionary<string, object>();
            // Sum of the priced segments only; the flat extra is added after the loop.
            double PolicyNCPI = ZERO;
            // The count is taken once. An empty combined list skips the loop, so NCPIKey ends up
            // holding only the flat extra.
            int SegmentsArrayCountLocal = AllSegmentsGUIDArray.Count;
            for (int IndexLocal = 0;IndexLocal < SegmentsArrayCountLocal; IndexLocal++)
            {
                int ArrayIndexLocal = IndexLocal;
                String tempSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(AllSegmentsGUIDArray, ArrayIndexLocal));

                // Per-segment status is stored flat in SegmentsDataCollection under a prefixed
                // key, for example GUID "A1" is read from "SegmentStatusCode_A1".
                String tempMonthlyNCPIKey = ("SegmentStatusCode_" + tempSegmentGUID);
                String tempSegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, tempMonthlyNCPIKey));
                // Only status "01" or "04" is priced. Segments with any other code, such as "02"
                // or "03", add nothing and get no entry in NCPICollection.
                if(tempSegmentStatusCode == TERMINAL_ILLNESS_NO || tempSegmentStatusCode == TERMINAL_ILLNESS_PD_EXERCISE)
                {
                    // The segment calculation receives the whole segment, rules and mortality
                    // collections, so it finds its own per-segment data from the GUID.
                    double SegmentNCPI = Function_ULIllustrationCalcSegmentNCPI.Execute(illusCtx,  tempSegmentGUID, IllustrationYear, IllustrationMonth, FaceAmountUL, FundValue, DeathBenefitOption, SegmentsDataCollection, ULProductCalculationRulesMap, MortalityDataCollection);
                    // If the same GUID appears twice in the combined list, its result is added to
                    // the policy sum twice.
                    PolicyNCPI += SegmentNCPI;
                    // Records each priced segment's value by GUID; this map is stored under
                    // DEBUG_NCPICollectionKey at the end.
                    AsHelper.CollectionSetValue(NCPICollection, tempSegmentGUID, SegmentNCPI);
                }                
                
            }
            
            double FullYearFlatExtra = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearFlatExtraKey"));
            // The flat extra is added once per call, however many segments were priced. For
            // example, segments of 300 and 150 plus a flat extra of 50 give 500.
            PolicyNCPI += FullYearFlatExtra;
            // NCPIKey is overwritten on each call, so it holds only this month's amount.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NCPIKey", PolicyNCPI);
            
            // PolicyNCPIKey builds up across calls: with a stored 1200 and this month's 500, it
            // becomes 1700. Calling this twice for one month counts that month twice.
            double TotalNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyNCPIKey"));
            TotalNCPI += PolicyNCPI;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyNCPIKey", TotalNCPI);
            
            // Only segments that passed the status filter appear in the stored map.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "DEBUG_NCPICollectionKey", NCPICollection);
            
            // The returned dictionary is the same instance that was passed in, now carrying the
            // three updated keys.
            return ScenarioDataCollection;
        }
    }
}
