/*
 * Picks the next trial base coverage amount for an iterative solve and applies it to the segments.
 * Each call reads the solve state in SolveForDataCollection. With no lower bound yet it starts
 * from a band minimum, with only a lower bound it tries the band maximum, and with both bounds it
 * narrows between them by a secant step with a bisection fallback. The chosen amount is appended
 * to the stored trial-amount list and written as the base segment's amount. Adjustable segments
 * with either of two product codes are then re-capped from their original amounts against limits
 * that grow with the trial. ExitSolveForLoopKey is set to true when the search can go no further,
 * and both collections are returned together with the two cap flags.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no solve state of its own apart from the shared helper; everything that carries over
    /// between iterations travels in the dictionaries passed to Execute.
    /// </summary>
    public static class Function_WLIllustrationGetTrialAmount
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the type initializes, then shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Runs one solve iteration. IterationIndex only matters while no lower bound exists: zero
        /// starts from the band for the maximum coverage amount, and a positive value steps one
        /// band down. The lower-bound, higher-bound and trial-result lists are read here but never
        /// written, so they must be updated between calls for the search to move.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> PremiumsDataCollection, int IterationIndex, Dictionary<string, object> SolveForDataCollection, string DividendOption)
        {
            double C_DEFAULT_MAX_COVERAGE_AMOUNT = AsHelper.ToDouble((999999999999L));
            int C_PREMIUM_BASE_SEGMENT_INDEX = AsHelper.ToInt((1));
            double C_DOUBLE_ONE = AsHelper.ToDouble((1));
            double C_DOUBLE_ZERO = AsHelper.ToDouble((0));
            int C_INT_ZERO = AsHelper.ToInt((0));
            int C_MINUS_ONE = AsHelper.ToInt((-1));
            double C_DOUBLE_MINUS_ONE = AsHelper.ToDouble((-1));
            string C_CHECKED = Convert.ToString("CHECKED");
            string C_UNCHECKED = Convert.ToString("UNCHECKED");
            bool C_TRUE = AsHelper.ToBool((true));
            bool C_FALSE = AsHelper.ToBool((false));
            string C_ISSUE_BASIS_ANB = Convert.ToString("01");
            string C_SELDEVEX_SSPPL_ONLY = Convert.ToString("00");
            int C_INT_ONE = AsHelper.ToInt((1));
            int C_HALF_YEAR_TERMNATION = AsHelper.ToInt((0));
            string C_FALSE_STR = Convert.ToString("NA");
            double C_PI = AsHelper.ToDouble((3.141592));
            int C_RATING_METHOD_JOINT = AsHelper.ToInt((2));
            string C_TABLE_SHOW_JOINT = Convert.ToString("01");
            string C_TABLE_SHOW_SINGLE = Convert.ToString("02");
            string C_MEC_CHECKED_NO = Convert.ToString("01");
            string C_MEC_CHECKED_YES = Convert.ToString("03");
            string C_RIDER_STATUS_INFORCE = Convert.ToString("01");
            string C_RIDER_STATUS_TERMINATED = Convert.ToString("12");
            string C_RIDER_STATUS_REPLACEMENT = Convert.ToString("99");
            string C_RIDER_PT_10 = Convert.ToString("T10");
            string C_RIDER_PT_10_RIDER = Convert.ToString("T10RPB");
            string C_RIDER_PT_15 = Convert.ToString("T15");
            string C_RIDER_PT_20 = Convert.ToString("T20");
            string C_RIDER_PT_30 = Convert.ToString("T30");
            string C_CHARGED_ONLY_RECEIPTS = Convert.ToString("01");
            string C_ILLUS_PREMIUM_AMOUNT = Convert.ToString("02");
            string C_ILLUS_COLA_AMOUNT = Convert.ToString("03");
            string C_SOLVE_LOAD = Convert.ToString("01");
            string C_SOLVE_INCLUDE_CAPS = Convert.ToString("03");
            string C_SOLVE_NON_MEC = Convert.ToString("02");
            string C_SOLVE_NON_MEC_UNLEADED = Convert.ToString("04");
            string C_INT_FIELD_ZERO = Convert.ToString("00");
            int C_MAX_NOMINAL_RANGE_BAND38_MAX = AsHelper.ToInt((100));
            int C_MAX_NOMINAL_RANGE_BAND39_MIN = AsHelper.ToInt((85));
            int C_MAX_NOMINAL_RANGE_BAND51_MAX = AsHelper.ToInt((70));
            int C_MAX_NOMINAL_RANGE_BAND52_60_MIN = AsHelper.ToInt((70));
            int C_MAX_NOMINAL_RANGE_BAND52_60_MAX = AsHelper.ToInt((20));
            int C_MAX_NOMINAL_RANGE_BAND61_MIN = AsHelper.ToInt((55));
            int C_MAX_NOMINAL_RANGE_BAND61_MAX = AsHelper.ToInt((10));
            int C_MAX_NOMINAL_RANGE_BAND71_MIN = AsHelper.ToInt((60));
            int C_MAX_NOMINAL_RANGE_BAND81 = AsHelper.ToInt((60));
            int C_MAX_NOMINAL_RANGE_BAND90_MAX = AsHelper.ToInt((70));
            int C_MAX_NOMINAL_RANGE_BAND91_MIN = AsHelper.ToInt((70));
            int C_MAX_NOMINAL_RANGE_BAND98 = AsHelper.ToInt((25));
            int C_MAX_NOMINAL_RANGE_BAND99_0 = AsHelper.ToInt((17));
            int C_MAX_NOMINAL_RANGE_BAND99_50 = AsHelper.ToInt((18));
            int C_MAX_NOMINAL_RANGE_BAND99_100 = AsHelper.ToInt((16));
            int C_MAX_NOMINAL_RANGE_BANDOTHER = AsHelper.ToInt((0));
            double C_I8_RATE = AsHelper.ToDouble((1.035));
            int C_MAX_YRS_I8_RATE = AsHelper.ToInt((8));
            double C_ADDITION_TO_1_PLUS_I = AsHelper.ToDouble((0.09));
            string C_RIDER_ADB = Convert.ToString("37");
            string C_RIDER_ADDBI = Convert.ToString("01");
            string C_RIDER_ADB_WAIVER = Convert.ToString("35");
            string C_MINIMUM_CAPSULE_YEARS = Convert.ToString("20");
            string C_SUB_PRODUCT_LINE_ZERO = Convert.ToString("07");
            string C_SUB_PRODUCT_ZERO = Convert.ToString("00");
            string C_NONSMOKER = Convert.ToString("01");
            string C_SMOKER = Convert.ToString("02");
            string C_TOBACCO_UNIDENTIFIED = Convert.ToString("00");
            string C_LIVES_TYPE_SINGLE = Convert.ToString("01");
            string C_LIVES_TYPE_JOINT = Convert.ToString("02");
            string C_LIVES_TYPE_UNIDENTIFIED = Convert.ToString("00");
            string C_PERM_TABLE_RATING = Convert.ToString("04");
            string C_SYS_ILLUS_API_SEGMENT = Convert.ToString("71");
            string C_SYS_ILLUS_API_SEGMENT_FIELD_CO_ID = Convert.ToString("34");
            string C_RATING_METHOD_SINGLE_UNIDED = Convert.ToString("01");
            string C_RATING_METHOD_SINGLE_UNISMOKER = Convert.ToString("02");
            string C_RATING_METHOD_SINGLE_MALE_SMOKER = Convert.ToString("03");
            string C_RATING_METHOD_SINGLE_MALE_NONSMOKER = Convert.ToString("04");
            string C_RATING_METHOD_SINGLE_NONSMOKER = Convert.ToString("04");
            string C_RATING_METHOD_JOINT_METHODOD_FIELD = Convert.ToString("22");
            string C_RATING_METHOD_JOINT_SYS_ILLUS_API_SEGMENT_FIELD_RATINGS_PERCENT = Convert.ToString("34");
            string C_BASIC_PREMIUM_TYPE_LEVEL = Convert.ToString("75");
            string C_BASIC_PREMIUM_TYPE_OVERRIDE = Convert.ToString("76");
            string C_BASIC_PREMIUM_TYPE_MODAL_OVERRIDE = Convert.ToString("77");
            string C_BASIC_PREMIUM_TYPE_PERM_OVERRIDE = Convert.ToString("78");
            string C_MODAL_NON_PREM = Convert.ToString("08");
            string C_FIRST_YEAR_MILITARY_RATING = Convert.ToString("80");
            string C_SSPPL_PREMIUM_TYPE = Convert.ToString("71");
            double C_DOUBLE_HUNDRED = AsHelper.ToDouble((100));
            string C_POSSIBLE_BENEFIT_TYPE_UNKNOWN = Convert.ToString("01");
            string C_POSSIBLE_BENEFIT_TYPE_DIVIDEND = Convert.ToString("02");
            string C_POSSIBLE_BENEFIT_TYPE_DIVIDEND_INVESTMENT = Convert.ToString("03");
            string C_INVESTMENT_TYPE_NONE = Convert.ToString("01");
            string C_INVESTMENT_TYPE_DIVIDEND = Convert.ToString("02");
            string C_INVESTMENT_TYPE_CASH_FLOW = Convert.ToString("03");
            string C_INVESTMENT_TYPE_METLIFE = Convert.ToString("04");
            string C_INVESTMENT_TYPE_MET_LEGACY = Convert.ToString("05");
            string C_CASH_FLOW_RATE_TYPE_LEVEL = Convert.ToString("52");
            string C_CASH_FLOW_RATE_TYPE_LEVEL_OF_NO_LOAN_RATE = Convert.ToString("53");
            string C_DIVIDEND_OPTION_EO = Convert.ToString("520");
            string C_DIVIDEND_OPTION_EC = Convert.ToString("530");
            string C_DIVIDEND_OPTION_Power525 = Convert.ToString("161");
            string C_DIVIDEND_OPTION_Power65 = Convert.ToString("162");
            string C_DIVIDEND_OPTION_Power165_1 = Convert.ToString("163");
            string C_DIVIDEND_OPTION_Power165_2 = Convert.ToString("164");
            string C_DIVIDEND_OPTION_NEW = Convert.ToString("1618");
            string C_DIVIDEND_OPTION_OLD = Convert.ToString("06");
            string C_DIVIDEND_OPTION_METLIFE = Convert.ToString("07");
            string C_DIVIDEND_OPTION_SELDEVEX = Convert.ToString("08");
            string C_DIVIDEND_OPTION_LGCY = Convert.ToString("09");
            // Starts at zero and is replaced by whichever of the three count-based branches below
            // runs; exactly one of them runs because list counts cannot be negative.
            double D_TRIAL_AMOUNT_ACCUMULATOR = C_DOUBLE_ZERO;


            List<double?> D_LOWERBOUND_TRIAL_AMOUNT_ARRAY = new List<double?>(C_INT_ZERO);
            D_LOWERBOUND_TRIAL_AMOUNT_ARRAY.AddRange(System.Linq.Enumerable.Repeat((double?)(0), C_INT_ZERO));
            // The empty list built just above is replaced by the list stored under this key, so
            // the stored object must be a List<double?>. Its last entry is taken as the current
            // lower bound.
            D_LOWERBOUND_TRIAL_AMOUNT_ARRAY = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");

            int D_LOWERBOUND_TRIAL_AMOUNT_ARRAY_COUNT = D_LOWERBOUND_TRIAL_AMOUNT_ARRAY.Count();


            List<double?> D_HIGHERBOUND_TRIAL_AMOUNT_ARRAY = new List<double?>(C_INT_ZERO);
            D_HIGHERBOUND_TRIAL_AMOUNT_ARRAY.AddRange(System.Linq.Enumerable.Repeat((double?)(0), C_INT_ZERO));
            // Same pattern for the upper side; the last entry of this list is the current upper
            // bound.
            D_HIGHERBOUND_TRIAL_AMOUNT_ARRAY = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");

            int D_HIGHERBOUND_TRIAL_AMOUNT_ARRAY_COUNT = D_HIGHERBOUND_TRIAL_AMOUNT_ARRAY.Count();


            // No lower bound exists yet, so the trial starts from the minimum amount of a band.
            if ((D_LOWERBOUND_TRIAL_AMOUNT_ARRAY_COUNT == AsHelper.ToInt((0))))
            {
                string D_SOLVE_BAND_CODE_STR = string.Empty;

                if ((IterationIndex == AsHelper.ToInt((0))))
                {
                    // On the first iteration the band code comes from
                    // Function_WLIllustrationGetBand, given the C_PERM_TABLE_RATING code and the
                    // maximum coverage amount.
                    double D_MAX_COV_AMT = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaxCovAmtKey"));
                    D_SOLVE_BAND_CODE_STR = Function_WLIllustrationGetBand.Execute(illusCtx, C_PERM_TABLE_RATING, D_MAX_COV_AMT);
                }

                if ((IterationIndex > AsHelper.ToInt((0))))
                {
                    D_SOLVE_BAND_CODE_STR = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveBandCodeKey"));

                    // Later iterations without a lower bound step one band down from the stored
                    // code. The code is read as an integer, reduced by one and prefixed with "0",
                    // so a stored "05" becomes "04". A negative IterationIndex matches neither
                    // branch and leaves the code empty.
                    D_SOLVE_BAND_CODE_STR = ("0" + AsHelper.ToText((AsHelper.ToInteger(D_SOLVE_BAND_CODE_STR) - C_INT_ONE)));
                }

                // Stored so that the band-maximum branch on a later call looks up the same band.
                AsHelper.CollectionSetValue(SolveForDataCollection, "SolveBandCodeKey", (D_SOLVE_BAND_CODE_STR));

                Dictionary<string, object> D_SEGMENT_BANDS_RULES_MAP_DICT = (Dictionary<string, object>)AsHelper.ItemAtIndex(SolveForDataCollection, "SegmentBandsRulesMapKey");

                // Builds the map key from the band code, e.g. "BandMinimumAmount_04_FromMap".
                string D_MIN_AMT_MAP_ITEM_NAMETEXT = ("BandMinimumAmount_" + D_SOLVE_BAND_CODE_STR + "_FromMap");
                D_TRIAL_AMOUNT_ACCUMULATOR = AsHelper.ToDouble(AsHelper.ItemAtIndex(D_SEGMENT_BANDS_RULES_MAP_DICT, D_MIN_AMT_MAP_ITEM_NAMETEXT));

                double D_MIN_COV_AMT = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MinCovAmtKey"));


                // The trial is the larger of the band minimum and the minimum coverage amount,
                // rounded to zero decimals. For example, a band minimum of 25,000 and a minimum
                // coverage of 50,000 give 50,000.
                D_TRIAL_AMOUNT_ACCUMULATOR = AsHelper.ToDouble((AsHelper.Round(AsHelper.MaxOf(D_MIN_COV_AMT, D_TRIAL_AMOUNT_ACCUMULATOR), AsHelper.ToInt((0)))));
            }


            // A lower bound exists but no upper bound yet, so the top of the current band is tried
            // next.
            if (((D_LOWERBOUND_TRIAL_AMOUNT_ARRAY_COUNT > AsHelper.ToInt((0))) && (D_HIGHERBOUND_TRIAL_AMOUNT_ARRAY_COUNT == AsHelper.ToInt((0)))))
            {
                string D_SOLVE_BAND_CODE_STR = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveBandCodeKey"));

                Dictionary<string, object> D_SEGMENT_BANDS_RULES_MAP_DICT = (Dictionary<string, object>)AsHelper.ItemAtIndex(SolveForDataCollection, "SegmentBandsRulesMapKey");

                string D_MAX_AMT_MAP_ITEM_NAMETEXT = ("BandMaximumAmount_" + D_SOLVE_BAND_CODE_STR + "_FromMap");
                D_TRIAL_AMOUNT_ACCUMULATOR = AsHelper.ToDouble(AsHelper.ItemAtIndex(D_SEGMENT_BANDS_RULES_MAP_DICT, D_MAX_AMT_MAP_ITEM_NAMETEXT));

                double D_MAX_COV_AMT = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaxCovAmtKey"));


                // The band maximum is capped at the maximum coverage amount and rounded. For
                // example, a band maximum of 1,000,000 with a maximum coverage of 750,000 gives
                // 750,000.
                D_TRIAL_AMOUNT_ACCUMULATOR = AsHelper.ToDouble((AsHelper.Round(AsHelper.MinOf(D_MAX_COV_AMT, D_TRIAL_AMOUNT_ACCUMULATOR), AsHelper.ToInt((0)))));
                double D_LOWERBOUND_TRIAL_AMOUNT = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)D_LOWERBOUND_TRIAL_AMOUNT_ARRAY, (D_LOWERBOUND_TRIAL_AMOUNT_ARRAY_COUNT - AsHelper.ToInt((1)))));


                // If the capped maximum equals the latest lower bound, no higher amount is left to
                // try, so the exit flag is raised; the amount is still recorded below. Equality is
                // exact, so a value off by any fraction does not exit.
                if ((D_TRIAL_AMOUNT_ACCUMULATOR == D_LOWERBOUND_TRIAL_AMOUNT))
                {
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", (C_TRUE));
                }
            }


            // Both bounds exist, so this call either finishes or picks a new point strictly
            // between them.
            if (((D_LOWERBOUND_TRIAL_AMOUNT_ARRAY_COUNT > AsHelper.ToInt((0))) && (D_HIGHERBOUND_TRIAL_AMOUNT_ARRAY_COUNT > AsHelper.ToInt((0)))))
            {
                double D_HIGHERBOUND_TRIAL_AMOUNT = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)D_HIGHERBOUND_TRIAL_AMOUNT_ARRAY, (D_HIGHERBOUND_TRIAL_AMOUNT_ARRAY_COUNT - AsHelper.ToInt((1)))));

                double D_LOWERBOUND_TRIAL_AMOUNT = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)D_LOWERBOUND_TRIAL_AMOUNT_ARRAY, (D_LOWERBOUND_TRIAL_AMOUNT_ARRAY_COUNT - AsHelper.ToInt((1)))));

                // The tolerance is read under this key as spelled. It serves both as the stopping
                // width and as the step used to move a trial off a bound below.
                double D_SOLVE_TOLERANCE = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "QualaTroleranceKey"));


                // For example, an upper bound of 100,000 and a lower bound of 99,999.5 with a
                // tolerance of 1 give a difference of 0.5, which ends the search.
                double D_BOUNDS_DIFFERENCE = (D_HIGHERBOUND_TRIAL_AMOUNT - D_LOWERBOUND_TRIAL_AMOUNT);


                // The bounds are at most one tolerance apart, so the lower bound becomes the final
                // amount and the loop is told to exit.
                if ((D_BOUNDS_DIFFERENCE <= D_SOLVE_TOLERANCE))
                {
                    D_TRIAL_AMOUNT_ACCUMULATOR = AsHelper.ToDouble((AsHelper.Round(D_LOWERBOUND_TRIAL_AMOUNT, AsHelper.ToInt((0)))));
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", (C_TRUE));
                }


                // Narrowing only runs while the gap is wider than the tolerance. A smaller gap is
                // settled by the branch above.
                if ((D_BOUNDS_DIFFERENCE > D_SOLVE_TOLERANCE))
                {
                    List<double?> D_TRIAL_AMOUNT_ARRAY_VAR = new List<double?>(C_INT_ZERO);
                    D_TRIAL_AMOUNT_ARRAY_VAR.AddRange(System.Linq.Enumerable.Repeat((double?)(C_DOUBLE_ZERO), C_INT_ZERO));
                    // These are the past trial amounts, including those this method appended on
                    // earlier calls.
                    D_TRIAL_AMOUNT_ARRAY_VAR = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountArrayKey");

                    List<double?> D_TRIAL_RESULT_ARRAY = new List<double?>(C_INT_ZERO);
                    D_TRIAL_RESULT_ARRAY.AddRange(System.Linq.Enumerable.Repeat((double?)(C_DOUBLE_ZERO), C_INT_ZERO));
                    D_TRIAL_RESULT_ARRAY = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");

                    // The count comes from the amount list but indexes both lists. The result list
                    // must therefore hold at least as many entries, and both lists need at least
                    // two; entry i of the results is paired with entry i of the amounts.
                    int D_TRIAL_RESULT_ARRAY_COUNT = D_TRIAL_AMOUNT_ARRAY_VAR.Count();

                    double D_LAST_TRIAL_AMOUNT = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)D_TRIAL_AMOUNT_ARRAY_VAR, (D_TRIAL_RESULT_ARRAY_COUNT - AsHelper.ToInt((1)))));

                    double D_LAST_TRIAL_RESULT = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)D_TRIAL_RESULT_ARRAY, (D_TRIAL_RESULT_ARRAY_COUNT - AsHelper.ToInt((1)))));

                    double D_SECOND_LAST_TRIAL_AMOUNT = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)D_TRIAL_AMOUNT_ARRAY_VAR, (D_TRIAL_RESULT_ARRAY_COUNT - AsHelper.ToInt((2)))));

                    double D_SECOND_LAST_TRIAL_RESULT = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)D_TRIAL_RESULT_ARRAY, (D_TRIAL_RESULT_ARRAY_COUNT - AsHelper.ToInt((2)))));



                    // Requiring the two results to differ keeps the division below from dividing
                    // by zero.
                    if ((D_LAST_TRIAL_RESULT != D_SECOND_LAST_TRIAL_RESULT))
                    {
                        // Secant step: the slope through the last two (amount, result) points
                        // projects the amount at which the result reaches zero. For example,
                        // amounts 90,000 and 100,000 with results −500 and 500 give a slope of
                        // 10,000 / 1,000 = 10, and 100,000 − 10 × 500 = 95,000.
                        double D_TRIAL_AMOUNT_ADJUSTMENT = ((D_LAST_TRIAL_AMOUNT - D_SECOND_LAST_TRIAL_AMOUNT) / (D_LAST_TRIAL_RESULT - D_SECOND_LAST_TRIAL_RESULT));
                        D_TRIAL_AMOUNT_ACCUMULATOR = AsHelper.ToDouble((AsHelper.Round((D_LAST_TRIAL_AMOUNT - (D_TRIAL_AMOUNT_ADJUSTMENT * D_LAST_TRIAL_RESULT)), AsHelper.ToInt((0)))));

                    }

                    // Falls back to the midpoint when the secant step could not be taken or landed
                    // outside the bounds; bounds of 90,000 and 100,000 give 95,000. An estimate
                    // exactly on a bound passes this check and is handled next.
                    if ((((D_LAST_TRIAL_RESULT == D_SECOND_LAST_TRIAL_RESULT) || (D_TRIAL_AMOUNT_ACCUMULATOR < D_LOWERBOUND_TRIAL_AMOUNT)) || (D_TRIAL_AMOUNT_ACCUMULATOR > D_HIGHERBOUND_TRIAL_AMOUNT)))
                    {
                        D_TRIAL_AMOUNT_ACCUMULATOR = AsHelper.ToDouble((AsHelper.Round((0.5 * (D_LOWERBOUND_TRIAL_AMOUNT + D_HIGHERBOUND_TRIAL_AMOUNT)), AsHelper.ToInt((0)))));
                    }

                    // A last result of zero, or a trial sitting on the lower bound, is moved to
                    // one tolerance above the lower bound. For example, a lower bound of 90,000
                    // and a tolerance of 1 give 90,001. Unlike the other choices, this value is
                    // not rounded.
                    if (((D_LAST_TRIAL_RESULT == C_DOUBLE_ZERO) || (D_TRIAL_AMOUNT_ACCUMULATOR == D_LOWERBOUND_TRIAL_AMOUNT)))
                    {
                        D_TRIAL_AMOUNT_ACCUMULATOR = (D_LOWERBOUND_TRIAL_AMOUNT + D_SOLVE_TOLERANCE);
                    }

                    // A trial on the upper bound is likewise pulled down by one tolerance, so the
                    // trial does not repeat the upper bound.
                    if ((D_TRIAL_AMOUNT_ACCUMULATOR == D_HIGHERBOUND_TRIAL_AMOUNT))
                    {
                        D_TRIAL_AMOUNT_ACCUMULATOR = (D_HIGHERBOUND_TRIAL_AMOUNT - D_SOLVE_TOLERANCE);
                    }
                }
            }

            List<double?> D_TRIAL_AMOUNT_ARRAY = new List<double?>(C_INT_ZERO);
            D_TRIAL_AMOUNT_ARRAY.AddRange(System.Linq.Enumerable.Repeat((double?)(C_DOUBLE_ZERO), C_INT_ZERO));
            D_TRIAL_AMOUNT_ARRAY = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountArrayKey");

            // Appending changes the list object that is stored under the key, so the history grows
            // by one entry on every call. The next call's secant step reads the last two entries
            // of this list.
            D_TRIAL_AMOUNT_ARRAY.Add(D_TRIAL_AMOUNT_ACCUMULATOR);

            // Holds the latest trial, including a trial recorded on the same call that raised the
            // exit flag.
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", (D_TRIAL_AMOUNT_ACCUMULATOR));
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey", (D_TRIAL_AMOUNT_ARRAY));
            string D_BASE_SEGMENT_GUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentGUIDKey"));

            string D_SEGMENT_AMOUNT_BASE_SEGMENT_GUIDSTR = ("SegmentAmount_" + D_BASE_SEGMENT_GUID);
            // The base segment's amount becomes the trial. The GIB branch below reads it back
            // through the same key as its base amount.
            AsHelper.CollectionSetValue(SegmentsDataCollection, D_SEGMENT_AMOUNT_BASE_SEGMENT_GUIDSTR, (D_TRIAL_AMOUNT_ACCUMULATOR));
            // Cap flags carry over between calls. This method only ever sets them to true and
            // never back to false.
            bool D_ADB_CAP_ADJUSTED_ALREADY = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "ADBSegmentAmountAdjustedKey"));


            bool D_GIB_CAP_ADJUSTED_ALREADY = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "GIBSegmentAmountAdjustedKey"));

            List<string> D_ADJUSTABLE_SEGMENT_GUID = new List<string>(C_INT_ZERO);
            D_ADJUSTABLE_SEGMENT_GUID.AddRange(System.Linq.Enumerable.Repeat((string)(Convert.ToString("")), C_INT_ZERO));
            // GUIDs of the segments whose amounts follow the trial; each GUID is used as a key
            // suffix to find that segment's entries.
            D_ADJUSTABLE_SEGMENT_GUID = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "AdjustableSegmentsGUIDArrayKey");

            int D_ADJUSTABLE_SEGMENT_GUID_COUNT = D_ADJUSTABLE_SEGMENT_GUID.Count();

            int index = default(int);
            // Each adjustable segment is re-capped from its original amount, so caps from earlier
            // iterations do not pile up. Segments with other product codes keep whatever amount
            // they already have.
            for (index = 0; index < D_ADJUSTABLE_SEGMENT_GUID_COUNT; index++)
            {
                int D_ADJUSTABLE_SEGMENT_GUID_INDEX = index;


                string D_SEGMENT_GUID_FROM_ADJUSTABLE = Convert.ToString(AsHelper.ItemAtIndex((IList)D_ADJUSTABLE_SEGMENT_GUID, D_ADJUSTABLE_SEGMENT_GUID_INDEX));

                string D_SEGMENT_PRODUCT_CODEZVAL = ("SegmentProductCode_" + D_SEGMENT_GUID_FROM_ADJUSTABLE);
                string D_SEGMENT_PRODUCT_CODESTR = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, D_SEGMENT_PRODUCT_CODEZVAL));

                string D_ORIGINAL_SEGMENT_AMOUNTZVAL = ("OriginalSegmentAmount_" + D_SEGMENT_GUID_FROM_ADJUSTABLE);
                double D_ORIGINAL_SEGMENT_AMOUNT = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, D_ORIGINAL_SEGMENT_AMOUNTZVAL));

                string D_SEGMENT_AMOUNT_LIMITZVAL = ("SegmentAmountLimit_" + D_SEGMENT_GUID_FROM_ADJUSTABLE);
                // Changes to this limit stay in the local variable and are never written back, so
                // each call starts from the same stored value.
                double D_SEGMENT_AMOUNT_LIMIT = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, D_SEGMENT_AMOUNT_LIMITZVAL));


                // Segments with this product code are limited to twice the sum of the stored limit
                // and the trial. For example, a limit of 50,000 and a trial of 100,000 give
                // 300,000, so an original amount of 400,000 is cut to 300,000 and the ADB flag is
                // set.
                if ((D_SEGMENT_PRODUCT_CODESTR == C_RATING_METHOD_JOINT_SYS_ILLUS_API_SEGMENT_FIELD_RATINGS_PERCENT))
                {
                    D_SEGMENT_AMOUNT_LIMIT = AsHelper.ToDouble((2 * (D_SEGMENT_AMOUNT_LIMIT + D_TRIAL_AMOUNT_ACCUMULATOR)));

                    // The flag is written to the solve collection only on its first change from
                    // false.
                    if ((D_ORIGINAL_SEGMENT_AMOUNT > D_SEGMENT_AMOUNT_LIMIT) && (D_ADB_CAP_ADJUSTED_ALREADY == C_FALSE))
                    {
                        D_ADB_CAP_ADJUSTED_ALREADY = C_TRUE;
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ADBSegmentAmountAdjustedKey", (D_ADB_CAP_ADJUSTED_ALREADY));
                    }

                    // The smaller value is kept, so an original amount at or below the limit
                    // passes through unchanged.
                    double D_SEGMENT_AMOUNT_ADJUSTED = AsHelper.ToDouble((AsHelper.MinOf(D_ORIGINAL_SEGMENT_AMOUNT, D_SEGMENT_AMOUNT_LIMIT)));

                    string D_SEGMENT_AMOUNT_KEY_STR = ("SegmentAmount_" + D_SEGMENT_GUID_FROM_ADJUSTABLE);
                    AsHelper.CollectionSetValue(SegmentsDataCollection, D_SEGMENT_AMOUNT_KEY_STR, (D_SEGMENT_AMOUNT_ADJUSTED));
                }


                // Segments with this product code get the stored limit plus the trial, plus a GIB
                // adjustment when the solve type and dividend option below both match.
                if ((D_SEGMENT_PRODUCT_CODESTR == C_BASIC_PREMIUM_TYPE_LEVEL))
                {
                    string D_SOLVE_TYPE = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "SolveTypeKey"));

                    double D_GIB_ADJUSTMENT_VALUE = C_DOUBLE_ZERO;


                    // Only this solve type combined with this dividend option computes an
                    // adjustment; in every other case the adjustment stays zero.
                    if ((D_SOLVE_TYPE == C_SOLVE_LOAD && DividendOption == C_DIVIDEND_OPTION_NEW))
                    {
                        string D_BASE_SHORT_NAME = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseShortNameKey"));

                        // The rules map for the base short name supplies the ratio flag, the ratio
                        // and the COI type used below.
                        Dictionary<string, object> D_SEGMENT_RULES_DICT = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, D_BASE_SHORT_NAME);

                        string D_BASE_SEGMENT_GUIDVAL = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentGUIDKey"));

                        string D_BASE_SEGMENT_AMOUNTVAL = ("SegmentAmount_" + D_BASE_SEGMENT_GUIDVAL);
                        // Reads back the base segment amount written earlier in this call, so it
                        // equals the current trial.
                        double D_BASE_SEGMENT_AMOUNT = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, D_BASE_SEGMENT_AMOUNTVAL));

                        bool D_APPLY_MAX_ENHANCEMENT_RATIO = AsHelper.ToBool(AsHelper.ItemAtIndex(D_SEGMENT_RULES_DICT, "ApplyMaximumEnhancementRatioFromMap"));

                        // With the ratio flag on, the adjustment is the base amount times the
                        // map's ratio, rounded; for example, 100,000 × 0.25 = 25,000. This route
                        // skips both the coverage cap and the threshold that the rate route
                        // applies.
                        if ((D_APPLY_MAX_ENHANCEMENT_RATIO == C_TRUE))
                        {
                            double D_MAX_ENHANCEMENT_RATIO_FROM_MAP = AsHelper.ToDouble(AsHelper.ItemAtIndex(D_SEGMENT_RULES_DICT, "MaximumEnhancementRatioFromMap"));
                            D_GIB_ADJUSTMENT_VALUE = AsHelper.ToDouble((AsHelper.Round((D_BASE_SEGMENT_AMOUNT * D_MAX_ENHANCEMENT_RATIO_FROM_MAP), AsHelper.ToInt((0)))));
                        }

                        // Otherwise a rate is looked up by gender, tobacco, lives type, COI type,
                        // mortality and issue age.
                        if ((D_APPLY_MAX_ENHANCEMENT_RATIO == C_FALSE))
                        {
                            string D_GENDER = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
                            string D_TOBACCO = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
                            string D_LIVES_TYPE = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
                            int D_ISSUE_AGE = AsHelper.ToInt((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey")));

                            double D_PERM_TABLE_RATING_PERCENT = default(double);

                            // Single lives use the first entry of the table-rating list less one,
                            // so 1.5 becomes 0.5. Every other lives type takes the joint rating
                            // percent as stored, without the subtraction.
                            if ((D_LIVES_TYPE == C_LIVES_TYPE_SINGLE))
                            {
                                List<double?> D_TABLE_RATING_PERCENT_ARRAY = new List<double?>(C_INT_ZERO);
                                D_TABLE_RATING_PERCENT_ARRAY.AddRange(System.Linq.Enumerable.Repeat((double?)(0), C_INT_ZERO));
                                D_TABLE_RATING_PERCENT_ARRAY = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey");

                                D_PERM_TABLE_RATING_PERCENT = AsHelper.ToDouble((AsHelper.ItemAtIndex((IList)D_TABLE_RATING_PERCENT_ARRAY, 0)));
                                D_PERM_TABLE_RATING_PERCENT = (D_PERM_TABLE_RATING_PERCENT - C_INT_ONE);

                            }

                            if ((D_LIVES_TYPE != C_LIVES_TYPE_SINGLE))
                            {
                                D_PERM_TABLE_RATING_PERCENT = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
                            }

                            // The rating is scaled by 100 and converted to an integer string for
                            // the rate criteria; for example, 0.5 gives "50".
                            string D_MORTALITY = AsHelper.ToText((AsHelper.ToInteger((D_PERM_TABLE_RATING_PERCENT * AsHelper.ToInt(100)))));

                            string D_COI_TYPE = Convert.ToString(AsHelper.ItemAtIndex(D_SEGMENT_RULES_DICT, "COITypeFromMap"));

                            // The date must be present, because both request dates use its Value
                            // and a null Nullable throws InvalidOperationException.
                            System.DateTime? D_EFF_DATE = AsHelper.ConvertToDateTime((AsHelper.ItemAtIndex(SolveForDataCollection, "IllustrationEffectiveDateKey")));

                            string D_RATE_SHEET = Convert.ToString("SELDEVEX_PAR_MEA");

                            double D_RATE_VALUE = default(double);

                            // A rate request is built from the rate cache resolved from the
                            // Ninject kernel, for this sheet with the effective date as both
                            // dates. The using block disposes the request after the rate has been
                            // read.
                            using (FendeVan.Engine.Library.Rate.RateRequest request = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>(((Ninject.Syntax.IResolutionRoot)(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()))).CreateRequest(D_RATE_SHEET, D_EFF_DATE.Value, D_EFF_DATE.Value))
                            {
                                request.RateCriteria.SetCriteriaFromMapping("Gender", D_GENDER);
                                request.RateCriteria.SetCriteriaFromMapping("Tobacco", D_TOBACCO);
                                request.RateCriteria.SetCriteriaFromMapping("LivesType", D_LIVES_TYPE);
                                request.RateCriteria.SetCriteriaFromMapping("COIType", D_COI_TYPE);
                                request.RateCriteria.SetCriteriaFromMapping("Mortality", D_MORTALITY);
                                request.RateCriteria.SetCriteriaFromMapping("IssueAge", D_ISSUE_AGE);
                                // Criteria are set by mapping name before GetRate is called on a
                                // second resolution of IRateCache from the kernel.
                                D_RATE_VALUE = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().GetRate(request);
                            }


                            // The rate applies per thousand of the base amount; for example,
                            // 100,000 × 0.001 × 12 = 1,200.
                            D_GIB_ADJUSTMENT_VALUE = AsHelper.ToDouble(AsHelper.Round(D_BASE_SEGMENT_AMOUNT * 0.001 * D_RATE_VALUE, 0));

                            double D_MAX_COV_AMT = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "MaxCovAmtKey"));

                            // Capped so that base plus adjustment stays within the maximum
                            // coverage from PremiumsDataCollection; a maximum of 500,000 and a
                            // base of 495,000 allow at most 5,000. A base above the maximum makes
                            // this negative, and the threshold check then sets it to zero.
                            D_GIB_ADJUSTMENT_VALUE = AsHelper.MinOf(D_GIB_ADJUSTMENT_VALUE, D_MAX_COV_AMT - D_BASE_SEGMENT_AMOUNT);

                            // The product short name from the policy selects which settings block
                            // below applies. A name matching neither block leaves every setting at
                            // its default.
                            string D_PROD_VERSON_NAME = Convert.ToString(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));

                            string D_BASE_SEGMET_CV_TABLE_NAME = string.Empty;
                            string D_BASE_SEGMENT_COI_TABLE_NAME = string.Empty;
                            string D_BASE_PYMT_ABBREVIATION = string.Empty;
                            string D_BASE_SEGMENT_NCPI_TABLE_NAME = string.Empty;
                            string D_NET_PREMIUM_RATE_TABLE_NAME = string.Empty;
                            string D_LNP_RATE_UNISMOKER_MALE_TABLE_NAME = string.Empty;
                            string D_TABLE_RATING = string.Empty;
                            string D_SINGLE_RATING = string.Empty;
                            string D_RENEWAL_PREMIUM_UNISMOKER_UNI_ISSUETABLE_NAME = string.Empty;
                            string D_RENEWAL_PREMIUM_CHILD_TABLE_NAME = string.Empty;
                            double D_RP_MIN_RP_LEVEL_W_INTEREST_FACTOR = default(double);
                            int D_RP_MIN_RP_LEVEL_W_INTEREST_PERIOD = default(int);
                            double D_RP_MIN_PREMIUMS_LEVEL_W_INT_FACTOR = default(double);
                            double D_RP_MIN_PREMIUMS_LEVEL_W_INT_FACTOR_CHL = default(double);
                            double D_RP_MIN_TERM_PREMIUM_SPOUSE_MIN = default(double);
                            double D_RP_MIN_TERM_PREMIUM_CHLD_MIN = default(double);
                            double D_RP_MIN_TERM_PREMIUM_SPOUSE_MAX = default(double);
                            double D_RP_MIN_TERM_PREMIUM_CHLD_MAX = default(double);
                            double D_RP_MIN_UPD_PERCENT = default(double);

                            if (D_PROD_VERSON_NAME== "SELDEVEX_SSPPL")
                            {
                                D_BASE_SEGMET_CV_TABLE_NAME = Convert.ToString("SELDEVEX_SSPPL_CV");
                                D_BASE_SEGMENT_COI_TABLE_NAME = Convert.ToString("SELDEVEX_SSPPL_MORT_RATE");
                                D_BASE_PYMT_ABBREVIATION = Convert.ToString("SSPPL");
                                D_BASE_SEGMENT_NCPI_TABLE_NAME = Convert.ToString("SELDEVEX_SSPPL_NCPI_RATE");
                                D_NET_PREMIUM_RATE_TABLE_NAME = Convert.ToString("SELDEVEX_WL_NCPI_BLENDED");
                                D_LNP_RATE_UNISMOKER_MALE_TABLE_NAME = Convert.ToString("SELDEVEX_SSPPL_NPR_RATE");
                                D_TABLE_RATING = Convert.ToString("SELDEVEX_SSPPL_JOINT_RATING");
                                D_SINGLE_RATING = Convert.ToString("SELDEVEX_SSPPL_SINGLE_RATING");
                                D_RENEWAL_PREMIUM_UNISMOKER_UNI_ISSUETABLE_NAME = Convert.ToString("SELDEVEX_SSPPL_RPU");


                                D_RP_MIN_RP_LEVEL_W_INTEREST_FACTOR = AsHelper.ToDouble(0.065);
                                D_RP_MIN_RP_LEVEL_W_INTEREST_PERIOD = AsHelper.ToInt(4);
                            }

                            if (D_PROD_VERSON_NAME == "SELDEVEX_PAR")
                            {
                                D_RP_MIN_PREMIUMS_LEVEL_W_INT_FACTOR = AsHelper.ToDouble(0.035);
                                D_RP_MIN_PREMIUMS_LEVEL_W_INT_FACTOR_CHL = AsHelper.ToDouble(0.0225);
                                D_RP_MIN_RP_LEVEL_W_INTEREST_FACTOR = AsHelper.ToDouble(0.025);
                                D_RP_MIN_TERM_PREMIUM_SPOUSE_MIN = AsHelper.ToDouble(250);
                                D_RP_MIN_TERM_PREMIUM_CHLD_MIN = AsHelper.ToDouble(250);
                                D_RP_MIN_TERM_PREMIUM_SPOUSE_MAX = AsHelper.ToDouble(1000);
                                D_RP_MIN_TERM_PREMIUM_CHLD_MAX = AsHelper.ToDouble(1000);
                                D_BASE_SEGMET_CV_TABLE_NAME = Convert.ToString("SELDEVEX_PAR_GCSV");
                                D_BASE_SEGMENT_COI_TABLE_NAME = Convert.ToString("SELDEVEX_PAR_MORT");
                                D_BASE_PYMT_ABBREVIATION = Convert.ToString("SPAR");
                                D_BASE_SEGMENT_NCPI_TABLE_NAME = Convert.ToString("SELDEVEX_PAR_NCPI");
                                D_NET_PREMIUM_RATE_TABLE_NAME = Convert.ToString("SELDEVEX_WL_NCPI_BLENDED");
                                D_LNP_RATE_UNISMOKER_MALE_TABLE_NAME = Convert.ToString("SELDEVEX_SSPPL_NPR_RATE");
                                D_TABLE_RATING = Convert.ToString("SELDEVEX_PAR_JOINT_RATING");
                                D_SINGLE_RATING = Convert.ToString("SELDEVEX_PAR_SINGLE_RATING");
                                D_RENEWAL_PREMIUM_UNISMOKER_UNI_ISSUETABLE_NAME = Convert.ToString("SELDEVEX_PAR_RPU_NSP");
                                D_RENEWAL_PREMIUM_CHILD_TABLE_NAME = Convert.ToString("SELDEVEX_PAR_RPU_RF");
                                D_RP_MIN_RP_LEVEL_W_INTEREST_PERIOD = AsHelper.ToInt(0);
                                D_RP_MIN_UPD_PERCENT = AsHelper.ToDouble(0.1);
                            }

                            // An enhancement below the threshold is dropped entirely. The
                            // threshold is 1,000 only for "SELDEVEX_PAR". For other products it
                            // stays zero, so only a negative value is cleared.
                            if (D_GIB_ADJUSTMENT_VALUE < D_RP_MIN_TERM_PREMIUM_SPOUSE_MAX)
                            {
                                D_GIB_ADJUSTMENT_VALUE = C_DOUBLE_ZERO;
                            }


                        }
                        // The adjustment, which may be zero, raises the limit before the trial is
                        // added.
                        D_SEGMENT_AMOUNT_LIMIT = AsHelper.ToDouble((D_SEGMENT_AMOUNT_LIMIT + D_GIB_ADJUSTMENT_VALUE));

                    }

                    // For example, a stored limit of 20,000, an adjustment of 12,000 and a trial
                    // of 100,000 give 132,000. An original amount of 150,000 is then cut to
                    // 132,000 and the GIB flag is set.
                    D_SEGMENT_AMOUNT_LIMIT = AsHelper.ToDouble((D_SEGMENT_AMOUNT_LIMIT + D_TRIAL_AMOUNT_ACCUMULATOR));


                    if ((D_ORIGINAL_SEGMENT_AMOUNT > D_SEGMENT_AMOUNT_LIMIT) && (D_GIB_CAP_ADJUSTED_ALREADY == C_FALSE))
                    {
                        D_GIB_CAP_ADJUSTED_ALREADY = C_TRUE;
                        AsHelper.CollectionSetValue(SolveForDataCollection, "GIBSegmentAmountAdjustedKey", (D_GIB_CAP_ADJUSTED_ALREADY));
                    }

                    // Written under the segment's SegmentAmount key; the original amount key is
                    // left unchanged for the next call.
                    double D_SEGMENT_AMOUNT_ADJUSTED = AsHelper.ToDouble((AsHelper.MinOf(D_ORIGINAL_SEGMENT_AMOUNT, D_SEGMENT_AMOUNT_LIMIT)));

                    string D_SEGMENT_AMOUNT_KEY_STR = ("SegmentAmount_" + D_SEGMENT_GUID_FROM_ADJUSTABLE);
                    AsHelper.CollectionSetValue(SegmentsDataCollection, D_SEGMENT_AMOUNT_KEY_STR, (D_SEGMENT_AMOUNT_ADJUSTED));

                }
            }

            // Bundles both collections under fixed keys with the final cap flags. The flags
            // reflect the values read at the start plus any that the loop set.
            Dictionary<string, object> FuncReturnedDataCollection = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(FuncReturnedDataCollection, "SolveForDataCollectionKey", (SolveForDataCollection));
            AsHelper.CollectionSetValue(FuncReturnedDataCollection, "SegmentsDataCollectionKey", (SegmentsDataCollection));
            AsHelper.CollectionSetValue(FuncReturnedDataCollection, "ADBSegmentAmountAdjustedKey", (D_ADB_CAP_ADJUSTED_ALREADY));
            AsHelper.CollectionSetValue(FuncReturnedDataCollection, "GIBSegmentAmountAdjustedKey", (D_GIB_CAP_ADJUSTED_ALREADY));
            return FuncReturnedDataCollection;
        }
    }
}
