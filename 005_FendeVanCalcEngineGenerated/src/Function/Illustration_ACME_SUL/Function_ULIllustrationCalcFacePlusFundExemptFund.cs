/*
 * Computes an exempt-test fund value for a universal life illustration and returns it. Face
 * amounts and blended rates come from the extra-parameter dictionary. The guaranteed cash value
 * comes from the scenario dictionary under GuaranteedCSVKey, which
 * Function_ULIllustrationCalcGuaranteedCashValue writes, so that function has to run first for the
 * value to be current. Two pairs of candidates are built: one pair from the blended rates less the
 * guaranteed cash value, and one from the differences between blended and NPR rates. Nested MinOf
 * calls combine the four, and the room figure, the rates, every candidate and the result are
 * written back into the extra-parameter dictionary.
 */
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationCalcFacePlusFundExemptFund
    {
        /// <summary>
        /// The helper is resolved from the Ninject kernel once, when the class is first used, and
        /// is then shared by every call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static double Execute(IllustrationContext illusCtx, Dictionary<string, object> ETPsDataCollection/* Extra Parameters*/, Dictionary<string, object> ScenarioDataCollection)
        {

            #region workspace definition

            double MAX_NUM = AsHelper.ToDouble(999999999999);
            int c_AP_Unselected = AsHelper.ToInt(1);
            double c_FALSE = AsHelper.ToDouble(1);
            double c_TRUE = AsHelper.ToDouble(0);
            int AXIS_NONE = AsHelper.ToInt(0);
            int OPT_NA = AsHelper.ToInt(-1);
            double DBL_NA = AsHelper.ToDouble(-1.0);
            string STR_CHECK = System.Convert.ToString("CHECKED");
            string STR_UNCHECK = System.Convert.ToString("UNCHECKED");
            bool BVAL_TRUE = AsHelper.ToBool(true);
            bool BVAL_FALSE = AsHelper.ToBool(false);
            string NAONE_YEAR = System.Convert.ToString("01");
            string NAONE_MONTH = System.Convert.ToString("00");
            int SONE_BEGIN = AsHelper.ToInt(1);
            int SONE_END = AsHelper.ToInt(0);
            string BENEFIT_NA = System.Convert.ToString("NA");
            double PI_VALUE = AsHelper.ToDouble(3.141592);
            int BINABLE_CORRIDOR_ID = AsHelper.ToInt(2);

            // From_app unknown_module section start

            double vNPRBlendedRateUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
            double vNPRBlendedRateTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
            double vGuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
            double vETP_FUND_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Blended_RateKey"));
            // (rounded to 5 decimal to mitigate multiple precision loss) 
            double vETP_FUND_Blended_RateRed = AsHelper.ToDouble(AsHelper.Round(vETP_FUND_Blended_Rate, 5));
            double vETP_TERM_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Blended_RateKey"));
            double vETP_UL_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Blended_RateKey"));
            double vFaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
            double vFaceAmountTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
            List<double?> vETP_FUND_FA_Array = new List<double?>(AsHelper.ToInt(0));
            vETP_FUND_FA_Array.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
            // The cast requires the stored object to be a List<double?>; any other type throws
            // InvalidCastException.
            vETP_FUND_FA_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey");
            // Enumerable.Sum over nullable doubles skips null entries and gives 0 for an empty
            // list, so only the face amounts that are present count toward the total.
            double vETP_FUND_FA_Total = (double)Enumerable.Sum(vETP_FUND_FA_Array);
            List<double?> vETP_TERM_FA_Array = new List<double?>(AsHelper.ToInt(0));
            vETP_TERM_FA_Array.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
            vETP_TERM_FA_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey");
            double vETP_TERM_FA_Total = (double)Enumerable.Sum(vETP_TERM_FA_Array);
            List<double?> vETP_UL_FA_Array = new List<double?>(AsHelper.ToInt(0));
            vETP_UL_FA_Array.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
            vETP_UL_FA_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
            double vETP_UL_FA_Total = (double)Enumerable.Sum(vETP_UL_FA_Array);
            // Together with the three face amount totals, this amount sets the room figure below:
            // 1.08 times the sum of the totals, less the UL face amount and this amount. For
            // example, totals of 50000, 20000 and 30000, a UL face of 60000 and 40000 here give
            // 108000 - 60000 - 40000 = 8000.
            double vExpectedEOY_FA_TERM_Segment_Amount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ExpectedEOY_FA_TERM_SegmentAmountKey"));
            // NOTE: This is mod of 1.08 which was hardcoded.
            double c_CSV_8PERCENT_LIMIT = (1.08 * (vETP_FUND_FA_Total + vETP_TERM_FA_Total + vETP_UL_FA_Total) - vFaceAmountUL - vExpectedEOY_FA_TERM_Segment_Amount);
            // Test Fund normal conditions:
            double vTest_Fund_Excess_Part1 = MAX_NUM;
            // The check uses the rate rounded to five decimals, while the division uses the raw
            // rate. A raw rate of 0.999996 rounds to 1.00000 and fails the check, so the part
            // keeps MAX_NUM instead of dividing by a near-zero number.
            if (vETP_FUND_Blended_RateRed <= 0.99999)
            {
                // Example: UL face 60000 at rate 0.3, term amount 40000 at rate 0.1, a guaranteed
                // cash value of 10000 and a fund rate of 0.5 give (18000 + 4000 - 10000) / 0.5 =
                // 24000.
                vTest_Fund_Excess_Part1 = (vFaceAmountUL * vETP_UL_Blended_Rate + vExpectedEOY_FA_TERM_Segment_Amount * vETP_TERM_Blended_Rate - vGuaranteedCSV) / (1 - vETP_FUND_Blended_Rate);
            }
            // This part adds the fund rate's share of the room figure instead of dividing. With
            // the same example and a room of 8000 it is 18000 + 4000 + 8000 * 0.5 - 10000 = 16000.
            double vTest_Fund_Excess_Part2 = vFaceAmountUL * vETP_UL_Blended_Rate + vExpectedEOY_FA_TERM_Segment_Amount * vETP_TERM_Blended_Rate + c_CSV_8PERCENT_LIMIT * vETP_FUND_Blended_Rate - vGuaranteedCSV;
            // Test Fund fix for NPR
            double vTest_Fund_FIX_Part1 = MAX_NUM;
            if (vETP_FUND_Blended_RateRed <= 0.99999)
            {
                // Each blended rate is replaced by its difference from the matching NPR rate, and
                // the guaranteed cash value is left out. With NPR rates of 0.2 and 0.05, the
                // example gives (60000 * 0.1 + 40000 * 0.05) / 0.5 = 16000.
                vTest_Fund_FIX_Part1 = (vFaceAmountUL * (vETP_UL_Blended_Rate - vNPRBlendedRateUL) + vExpectedEOY_FA_TERM_Segment_Amount * (vETP_TERM_Blended_Rate - vNPRBlendedRateTerm)) / (1 - vETP_FUND_Blended_Rate);
            }
            // With the same figures and the 8000 room this gives 6000 + 2000 + 4000 = 12000.
            double vTest_Fund_FIX_Part2 = vFaceAmountUL * (vETP_UL_Blended_Rate - vNPRBlendedRateUL) + vExpectedEOY_FA_TERM_Segment_Amount * (vETP_TERM_Blended_Rate - vNPRBlendedRateTerm) + c_CSV_8PERCENT_LIMIT * vETP_FUND_Blended_Rate;

            // The excess pair and the NPR pair are each reduced first, then the two results; a
            // part left at MAX_NUM enters the comparison with that value.
            double vExempt_Test_Fund = AsHelper.MinOf(AsHelper.MinOf(vTest_Fund_Excess_Part1, vTest_Fund_Excess_Part2), AsHelper.MinOf(vTest_Fund_FIX_Part1, vTest_Fund_FIX_Part2));

            #region Function_UnknownModule syntax_DB
            AsHelper.CollectionSetValue(ETPsDataCollection, "EIGHT_PERCENT_FUND_ROOMKey", c_CSV_8PERCENT_LIMIT);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Blended_RateKey", vETP_FUND_Blended_Rate);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Blended_RateKey", vETP_TERM_Blended_Rate);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Blended_RateKey", vETP_UL_Blended_Rate);
            // The four candidates are stored separately, including MAX_NUM for a skipped division,
            // so each can be read beside the combined value.
            AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUND_VAL1Key", vTest_Fund_Excess_Part1);
            AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUND_VAL2Key", vTest_Fund_Excess_Part2);
            AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUND_VAL3Key", vTest_Fund_FIX_Part1);
            AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUND_VAL4Key", vTest_Fund_FIX_Part2);
            AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUNDKey", vExempt_Test_Fund);
            // From_App unknown_module section end

            #endregion

            #endregion workspace definition

            #region Body

            return vExempt_Test_Fund;

            #endregion
        }
    }
}
