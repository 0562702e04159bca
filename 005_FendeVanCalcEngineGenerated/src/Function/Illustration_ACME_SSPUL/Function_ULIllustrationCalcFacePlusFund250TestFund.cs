/*
 * Works out an adjusted exempt-test fund amount, starting from the EXEMPT_TEST_FUND value supplied
 * by the caller. It reads rates, face amounts and the guaranteed cash value from the scenario and
 * ETP collections. The calculation only runs when the largest fund duration is 8 or more and
 * PreTestTrigger allows it. In that case it picks a multiplier and a prior-year accumulation fund
 * entry, builds three groups of candidate limits, and caps the result at EXEMPT_TEST_FUND.
 * Otherwise the incoming value passes through unchanged. In both cases the result is written into
 * ETPsDataCollection and also returned.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Security.Policy;


#endregion
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationCalcFacePlusFund250TestFund
	{

	private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Execute the Function
		/// </summary>
        public static Double Execute(IllustrationContext illusCtx, Dictionary<String, Object> ETPsDataCollection, Dictionary<String, Object> ScenarioDataCollection, Dictionary<String, Object> OutputArraysCollection, double EXEMPT_TEST_FUND, Int32 PreTestTrigger)
        {
        #region function implementation

        #region local constants

        double LARGE_NUMBER = AsHelper.ToDouble(999999999999L);

        int ONE = AsHelper.ToInt(1);

        double ONE_D = AsHelper.ToDouble(1);

        double ZERO_D = AsHelper.ToDouble(0);

        int ZERO = AsHelper.ToInt(0);

        int MINUSONE = AsHelper.ToInt(-1);

        double MINUSONE_D = AsHelper.ToDouble(-1);

        String UL_TEST_CHECKED = Convert.ToString("CHECKED");

        String UL_TEST_UNCHECKED = Convert.ToString("UNCHECKED");

        Boolean TRUE = AsHelper.ToBool(true);

        Boolean FALSE = AsHelper.ToBool(false);

        String QUALIFY_250_FAIL = Convert.ToString("01");

        String QUALIFY_250_PASS = Convert.ToString("00");

        int IS_250_QUALIFIED = AsHelper.ToInt(1);

        int NOT_250_QUALIFIED = AsHelper.ToInt(0);

        String NA = Convert.ToString("NA");

        double EXEMPT_TEST_SCALAR = AsHelper.ToDouble(3.141592);

        int EXEMPT_TEST_250_PERCENT_TEST_FLAG = AsHelper.ToInt(2);

        #endregion

        double NPRBlendedRateUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
        double NPRBlendedRateTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
        double FundNPRRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));
        double GuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
        int IllustrationYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
        double FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
        double FaceAmountTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
        double FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
        double ETP_FUND_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Blended_RateKey"));
        double ETP_TERM_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Blended_RateKey"));
        double ETP_UL_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Blended_RateKey"));
        double ETP_FUND_RESTART_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_RESTART_Blended_RateKey"));
        // The rounded value, not the raw rate, decides at the two guards below whether the
        // division by one minus the raw restart rate is done.
        double ETP_FUND_RESTART_Blended_Rate_Rounded = AsHelper.ToDouble(AsHelper.Round(ETP_FUND_RESTART_Blended_Rate, 5));//apply rounding logic upfront.
        double ETP_TERM_RESTART_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_RESTART_Blended_RateKey"));
        double ETP_UL_RESTART_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_RESTART_Blended_RateKey"));
        // Summing a List<double?> skips nulls and gives 0 for an empty list, so these totals are
        // always defined.
        double ETP_FUND_FA = ((List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey")).Sum().Value;
        double ETP_TERM_FA = ((List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey")).Sum().Value;
        double ETP_UL_FA = ((List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey")).Sum().Value;
        double ExpectedEOY_FA_TERM_SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ExpectedEOY_FA_TERM_SegmentAmountKey"));
        double FUND_250_TEST_CALC = ONE_D;
        // This is the value stored and returned whenever the calculation below is skipped.
        double FUND_250_TEST_FINAL = EXEMPT_TEST_FUND;

        //get the max fund duration
        int Max_Fund_Duration = ONE;
        List<Int32?> Max_Fund_Duration_Array = new List<Int32?>(AsHelper.ToInt(0)) { 0 };
        Max_Fund_Duration_Array = (List<Int32?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey"));
        // Max over a List<int?> skips nulls. An empty or all-null array gives null, and .Value
        // then throws InvalidOperationException.
        Max_Fund_Duration = Max_Fund_Duration_Array.Max().Value;
        if (Max_Fund_Duration >= 8)
        {

            List<double?> YEARLY_ACCUMULATION_FUND_ARRAY = new List<double?>(AsHelper.ToInt(0)) { 0 };
            YEARLY_ACCUMULATION_FUND_ARRAY = (List<double?>)(AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAccumulationFundArrayKey"));
            // With IllustrationYear 12, this is 11, and the default prior-year lookup reads entry
            // 10. Duration 9 reads entry 9 and duration 10 or more reads entry 8, so longer
            // durations look further back in the yearly accumulation fund array.
            int index = (IllustrationYear - 1);
            double PRIOR_YEAR_ACCUM_FUND = AsHelper.ToDouble(AsHelper.ItemAtIndex(YEARLY_ACCUMULATION_FUND_ARRAY, index - 1));
            double MAX_ANALYTICS = (ETP_UL_Blended_Rate * ETP_UL_FA + ETP_TERM_Blended_Rate * ETP_TERM_FA + ETP_FUND_Blended_Rate * ETP_FUND_FA);

            // With PreTestTrigger 0, duration 8 gives a multiplier of 2.0 and duration 9 gives
            // 2.2. Any other trigger leaves the multiplier at its default for those two durations.
            if (PreTestTrigger == 0)
            {
                if (Max_Fund_Duration == 8)
                {
                    FUND_250_TEST_CALC = (double)2.0;
                }
                if (Max_Fund_Duration == 9)
                {
                    FUND_250_TEST_CALC = (double)2.2;
                    int index2 = (IllustrationYear - 2);
                    PRIOR_YEAR_ACCUM_FUND = AsHelper.ToDouble(AsHelper.ItemAtIndex(YEARLY_ACCUMULATION_FUND_ARRAY, index2 - ONE));
                }
            }
            // Durations of 10 or more take 2.5 and the three-step lookback whatever PreTestTrigger
            // is. The gate below still needs the trigger to be 0 or 1.
            if (Max_Fund_Duration >= 10)
            {
                FUND_250_TEST_CALC = (double)2.5;
                int index3 = (IllustrationYear - 3);
                PRIOR_YEAR_ACCUM_FUND = AsHelper.ToDouble(AsHelper.ItemAtIndex(YEARLY_ACCUMULATION_FUND_ARRAY, index3 - ONE));
            }
            // For example, duration 9 with PreTestTrigger 1, or duration 12 with PreTestTrigger 2,
            // fails this gate, so EXEMPT_TEST_FUND is returned unchanged.
            if(((Max_Fund_Duration >= 8) && (PreTestTrigger==0)) || ((Max_Fund_Duration >= 10) && (PreTestTrigger == 1)))
            {
                double EIGHT_PERCENT_FUND_ROOM = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "EIGHT_PERCENT_FUND_ROOMKey"));
                // Both candidates start from the multiplier times the prior-year fund. The first
                // subtracts the guaranteed cash value and the second subtracts the NPR-rated UL
                // and term amounts; the lesser is kept.
                var PLUS_TEST_1 = FUND_250_TEST_CALC * PRIOR_YEAR_ACCUM_FUND - GuaranteedCSV;
                var PLUS_TEST_2 = FUND_250_TEST_CALC * PRIOR_YEAR_ACCUM_FUND - FaceAmountUL * NPRBlendedRateUL - ExpectedEOY_FA_TERM_SegmentAmount * NPRBlendedRateTerm;
                var PLUS_TEST_3 = AsHelper.MinOf(PLUS_TEST_1, PLUS_TEST_2);
                // Tests 1 and 3 divide by one minus 0.375 times the fund blended rate, while tests
                // 2 and 4 add an EIGHT_PERCENT_FUND_ROOM term instead. FUND_TEST_5 keeps the least
                // of the four.
                var FUND_TEST_1 = (0.375 * (FaceAmountUL * ETP_UL_Blended_Rate + ExpectedEOY_FA_TERM_SegmentAmount * ETP_TERM_Blended_Rate) - GuaranteedCSV) / (ONE_D - 0.375 * ETP_FUND_Blended_Rate);
                var FUND_TEST_2 = (0.375 * (FaceAmountUL * ETP_UL_Blended_Rate + ExpectedEOY_FA_TERM_SegmentAmount * ETP_TERM_Blended_Rate + EIGHT_PERCENT_FUND_ROOM * ETP_FUND_Blended_Rate) - GuaranteedCSV);
                var FUND_TEST_3 = (FaceAmountUL * (0.375 * ETP_UL_Blended_Rate - NPRBlendedRateUL) + ExpectedEOY_FA_TERM_SegmentAmount * (0.375 * ETP_TERM_Blended_Rate - NPRBlendedRateTerm)) / (ONE_D - 0.375 * ETP_FUND_Blended_Rate);
                var FUND_TEST_4 = FaceAmountUL * (0.375 * ETP_UL_Blended_Rate - NPRBlendedRateUL) + ExpectedEOY_FA_TERM_SegmentAmount * (0.375 * ETP_TERM_Blended_Rate - NPRBlendedRateTerm) + EIGHT_PERCENT_FUND_ROOM * 0.375 * ETP_FUND_Blended_Rate;
                var FUND_TEST_5 = AsHelper.MinOf(AsHelper.MinOf(FUND_TEST_1, FUND_TEST_2), AsHelper.MinOf(FUND_TEST_3, FUND_TEST_4));
                // LARGE_NUMBER stands in when the rounded restart rate is above 0.99999 and the
                // division is skipped, so this candidate cannot be the least in the MinOf below.
                var HRTEST1_1 = LARGE_NUMBER;
                if (ETP_FUND_RESTART_Blended_Rate_Rounded <= 0.99999)
                {
                    HRTEST1_1 = (FaceAmountUL * ETP_UL_RESTART_Blended_Rate + ExpectedEOY_FA_TERM_SegmentAmount * ETP_TERM_RESTART_Blended_Rate - GuaranteedCSV) / (ONE_D - ETP_FUND_RESTART_Blended_Rate);
                }
                var HRTEST1_2 = FaceAmountUL * ETP_UL_RESTART_Blended_Rate + ExpectedEOY_FA_TERM_SegmentAmount * ETP_TERM_RESTART_Blended_Rate + EIGHT_PERCENT_FUND_ROOM * ETP_FUND_RESTART_Blended_Rate - GuaranteedCSV;
                var HRTEST2_1 = LARGE_NUMBER;
                if (ETP_FUND_RESTART_Blended_Rate_Rounded <= 0.99999)
                {
                    HRTEST2_1 = (FaceAmountUL * (ETP_UL_RESTART_Blended_Rate - NPRBlendedRateUL) + ExpectedEOY_FA_TERM_SegmentAmount * (ETP_TERM_RESTART_Blended_Rate - NPRBlendedRateTerm)) / (ONE_D - ETP_FUND_RESTART_Blended_Rate);
                }
                var HRTEST2_2 = FaceAmountUL * (ETP_UL_RESTART_Blended_Rate - NPRBlendedRateUL) + ExpectedEOY_FA_TERM_SegmentAmount * (ETP_TERM_RESTART_Blended_Rate - NPRBlendedRateTerm) + EIGHT_PERCENT_FUND_ROOM * ETP_FUND_RESTART_Blended_Rate;
                var HRTEST = AsHelper.MinOf(AsHelper.MinOf(HRTEST1_1, HRTEST1_2), AsHelper.MinOf(HRTEST2_1, HRTEST2_2));
                // If MinOf and MaxOf act as plain min and max, this is the largest of PLUS_TEST_3,
                // HRTEST and FUND_TEST_5, capped at EXEMPT_TEST_FUND. For example, candidates of
                // 500, 300 and 400 with an incoming fund of 450 give 450.
                FUND_250_TEST_FINAL = AsHelper.MinOf(AsHelper.MaxOf(AsHelper.MaxOf(PLUS_TEST_3, HRTEST), AsHelper.MaxOf(HRTEST, FUND_TEST_5)), EXEMPT_TEST_FUND);
            }
        }

        // This writes into the caller's ETP dictionary on every path, including when the
        // calculation was skipped.
        AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUND_VALAKey", FUND_250_TEST_FINAL);


        // The returned value is the same one just stored under EXEMPT_TEST_FUND_VALAKey.
        return FUND_250_TEST_FINAL;
            
            #endregion
        }
	}
}
