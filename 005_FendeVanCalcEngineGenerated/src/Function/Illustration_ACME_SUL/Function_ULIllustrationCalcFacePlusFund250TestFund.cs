/*
 * Computes the fund amount the exempt test will use, starting from EXEMPT_TEST_FUND and replacing
 * it only for older fund layers. It reads face amounts, NPR and ETP rates and the guaranteed CSV
 * from the scenario and ETPs dictionaries, then finds the largest fund duration. When that
 * duration is at least 8, it picks a test factor and a past accumulation-fund value from the
 * yearly output array. If the duration and PreTestTrigger combination qualifies, it derives a
 * factor room, a 0.375 room and a restart room. It combines them with MaxOf and bounds the result
 * by the input with MinOf. The final value is stored on the ETPs dictionary and also returned.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationCalcFacePlusFund250TestFund
    {

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by all
        /// calls.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper
.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// PreTestTrigger is compared against 1 (Yes) and 0 (No); any other value skips the room
        /// calculation, so EXEMPT_TEST_FUND comes back unchanged.
        /// </summary>
        public static double Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> ETPsDataCollection, System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string, object> OutputArraysCollection, double EXEMPT_TEST_FUND, int PreTestTrigger)
        {
                int One = default(Int32);
                double OneDouble = default(Double);
                int Yes = default(Int32);
                int No = default(Int32);
                double NPRBlendedRateUL = default(Double);
                double NPRBlendedRateTerm = default(Double);
                double FundNPRRate = default(Double);
                double GuaranteedCSV = default(Double);
                int IllustrationYear = default(Int32);
                double FaceAmountUL = default(Double);
                double FaceAmountTerm = default(Double);
                double FundValue = default(Double);
                double ETP_FUND_Blended_Rate = default(Double);
                double ETP_TERM_Blended_Rate = default(Double);
                double ETP_UL_Blended_Rate = default(Double);
                double ETP_FUND_RESTART_Blended_Rate = default(Double);
                double ETP_FUND_RESTART_Blended_Rate_Rounded = default(Double);
                double ETP_TERM_RESTART_Blended_Rate = default(Double);
                double ETP_UL_RESTART_Blended_Rate = default(Double);
                System.Collections.Generic.List<double?> ETP_FUND_FA_Array = default(System.Collections.Generic.List<double?>);
                double ETP_FUND_FA = default(Double);
                System.Collections.Generic.List<double?> ETP_TERM_FA_Array = default(System.Collections.Generic.List<double?>);
                double ETP_TERM_FA = default(Double);
                System.Collections.Generic.List<double?> ETP_UL_FA_Array = default(System.Collections.Generic.List<double?>);
                double ETP_UL_FA = default(Double);
                double ExpectedEOY_FA_TERM_SegmentAmount = default(Double);
                double TestFactor = default(Double);
                double ExemptTestFundValue = default(Double);
                int MaxFundDuration = default(Int32);
                System.Collections.Generic.List<int?> ETP_FUND_Duration_Array = default(System.Collections.Generic.List<int?>);
                System.Collections.Generic.List<double?> YearlyAccumulationFundArray = default(System.Collections.Generic.List<double?>);
                int PriorYear = default(Int32);
                double PriorAccumulationFund = default(Double);
                double ETPTotal = default(Double);
                int TwoYearsBack = default(Int32);
                int ThreeYearsBack = default(Int32);
                double EightPercentFundRoom = default(Double);
                double FactorRoomFromCSV = default(Double);
                double FactorRoomFromNPR = default(Double);
                double FactorRoom = default(Double);
                double Room375A = default(Double);
                double Room375B = default(Double);
                double Room375C = default(Double);
                double Room375D = default(Double);
                double Room375 = default(Double);
                double RestartRoomA = default(Double);
                double RestartRoomB = default(Double);
                double RestartRoomC = default(Double);
                double RestartRoomD = default(Double);
                double RestartRoom = default(Double);

            One = AsHelper.ToInt( 1);
            OneDouble = AsHelper.ToDouble(1);
            Yes = AsHelper.ToInt(1);
            No = AsHelper.ToInt(0);
            NPRBlendedRateUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
            NPRBlendedRateTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
            FundNPRRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));
            GuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
            IllustrationYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
            FaceAmountTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
            FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            ETP_FUND_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Blended_RateKey"));
            ETP_TERM_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Blended_RateKey"));
            ETP_UL_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Blended_RateKey"));
            ETP_FUND_RESTART_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_RESTART_Blended_RateKey"));
            // The rounded copy is used only to guard the two divisions by (1 - restart rate)
            // further down; the formulas themselves use the unrounded rate.
            ETP_FUND_RESTART_Blended_Rate_Rounded = AsHelper.ToDouble(AsHelper.Round(ETP_FUND_RESTART_Blended_Rate, 5));
            ETP_TERM_RESTART_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_RESTART_Blended_RateKey"));
            ETP_UL_RESTART_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_RESTART_Blended_RateKey"));
            ETP_FUND_FA_Array = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
            ETP_FUND_FA_Array.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?((Double)(0)), AsHelper.ToInt(0)));
            ETP_FUND_FA_Array = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey");
            ETP_FUND_FA = (Double)System.Linq.Enumerable.Sum(ETP_FUND_FA_Array).Value;
            ETP_TERM_FA_Array = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
            ETP_TERM_FA_Array.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?((Double)(0)), AsHelper.ToInt(0)));
            ETP_TERM_FA_Array = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey");
            ETP_TERM_FA = (Double)System.Linq.Enumerable.Sum(ETP_TERM_FA_Array).Value;
            ETP_UL_FA_Array = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
            ETP_UL_FA_Array.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?((Double)(0)), AsHelper.ToInt(0)));
            ETP_UL_FA_Array = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
            ETP_UL_FA = (Double)System.Linq.Enumerable.Sum(ETP_UL_FA_Array).Value;
            // The expected end-of-year term segment amount, not FaceAmountTerm, is the term face
            // used in every room formula below.
            ExpectedEOY_FA_TERM_SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ExpectedEOY_FA_TERM_SegmentAmountKey"));
            // These defaults make the method return EXEMPT_TEST_FUND with TestFactor 1 whenever
            // the room block below is skipped.
            TestFactor = OneDouble;
            ExemptTestFundValue = EXEMPT_TEST_FUND;
            MaxFundDuration = One;
            ETP_FUND_Duration_Array = new System.Collections.Generic.List<int?>(AsHelper.ToInt(0));
            ETP_FUND_Duration_Array.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            ETP_FUND_Duration_Array = (System.Collections.Generic.List<System.Nullable<System.Int32>>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey");
            // Max over int? skips nulls but returns null for an empty or all-null list, and .Value
            // then throws InvalidOperationException.
            MaxFundDuration = System.Linq.Enumerable.Max(ETP_FUND_Duration_Array).Value;
            if (MaxFundDuration >= 8)
            {
                YearlyAccumulationFundArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                YearlyAccumulationFundArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?((Double)(0)), AsHelper.ToInt(0)));
                YearlyAccumulationFundArray = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAccumulationFundArrayKey");
                PriorYear = IllustrationYear - 1;
                // The yearly array holds year N at index N - 1. For example, IllustrationYear 12
                // gives PriorYear 11 and reads index 10; the 9 and 10-plus branches read indexes 9
                // and 8 instead.
                PriorAccumulationFund = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyAccumulationFundArray, (Int32)((PriorYear - 1))));
                ETPTotal = ETP_UL_Blended_Rate * ETP_UL_FA + ETP_TERM_Blended_Rate * ETP_TERM_FA + ETP_FUND_Blended_Rate * ETP_FUND_FA;
                if (PreTestTrigger == No)
                {
                    // Durations 8 and 9 set a factor only when PreTestTrigger is No. With No and
                    // duration 11 or more, neither equality matches, and the 10-plus branch below
                    // sets the factor.
                    if (MaxFundDuration == 8)
                    {
                        TestFactor = 2;
                    }
                    if (MaxFundDuration == 9)
                    {
                        TestFactor = 2.2;
                        TwoYearsBack = IllustrationYear - 2;
                        PriorAccumulationFund = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyAccumulationFundArray, (Int32)((TwoYearsBack - 1))));
                    }
                }
                // Runs regardless of PreTestTrigger, replacing any factor and prior fund chosen
                // above with 2.5 and the value from three years back.
                if (MaxFundDuration >= 10)
                {
                    TestFactor = 2.5;
                    ThreeYearsBack = IllustrationYear - 3;
                    PriorAccumulationFund = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyAccumulationFundArray, (Int32)((ThreeYearsBack - 1))));
                }
                // Entry cases: duration 8 or more with No, or 10 or more with Yes. For example,
                // duration 9 with Yes skips the block and keeps EXEMPT_TEST_FUND.
                if (MaxFundDuration >= 8 && PreTestTrigger == No || MaxFundDuration >= 10 && PreTestTrigger == Yes)
                {
                    EightPercentFundRoom = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "EIGHT_PERCENT_FUND_ROOMKey"));
                    // Both factor rooms start from TestFactor times the past fund. For example,
                    // factor 2 and fund 50000 give 100000. Subtracting a CSV of 40000 leaves
                    // 60000; subtracting UL NPR of 100000 × 0.3 with no term segment leaves 70000.
                    // MinOf then chooses between 60000 and 70000.
                    FactorRoomFromCSV = TestFactor * PriorAccumulationFund - GuaranteedCSV;
                    FactorRoomFromNPR = TestFactor * PriorAccumulationFund - FaceAmountUL * NPRBlendedRateUL - ExpectedEOY_FA_TERM_SegmentAmount * NPRBlendedRateTerm;
                    FactorRoom = AsHelper.MinOf(FactorRoomFromCSV, FactorRoomFromNPR);
                    // A solves F = 0.375 × (UL face × UL rate + term amount × term rate + F × fund
                    // rate) - CSV for F. With UL face 100000, UL rate 0.2, no term amount, CSV
                    // 5000 and fund rate 0.4, that gives 2500 / 0.85 = 2941.18.
                    Room375A = (0.375 * (FaceAmountUL * ETP_UL_Blended_Rate + ExpectedEOY_FA_TERM_SegmentAmount * ETP_TERM_Blended_Rate) - GuaranteedCSV) / (1 - 0.375 * ETP_FUND_Blended_Rate);
                    // B evaluates the same expression with EightPercentFundRoom in place of the
                    // unknown fund, so it needs no division.
                    Room375B = 0.375 * (FaceAmountUL * ETP_UL_Blended_Rate + ExpectedEOY_FA_TERM_SegmentAmount * ETP_TERM_Blended_Rate + EightPercentFundRoom * ETP_FUND_Blended_Rate) - GuaranteedCSV;
                    // C and D repeat the A/B pattern after subtracting the NPR amounts: C solves
                    // for the fund on both sides, and D substitutes EightPercentFundRoom.
                    Room375C = (FaceAmountUL * (0.375 * ETP_UL_Blended_Rate - NPRBlendedRateUL) + ExpectedEOY_FA_TERM_SegmentAmount * (0.375 * ETP_TERM_Blended_Rate - NPRBlendedRateTerm)) / (1 - 0.375 * ETP_FUND_Blended_Rate);
                    Room375D = FaceAmountUL * (0.375 * ETP_UL_Blended_Rate - NPRBlendedRateUL) + ExpectedEOY_FA_TERM_SegmentAmount * (0.375 * ETP_TERM_Blended_Rate - NPRBlendedRateTerm) + EightPercentFundRoom * 0.375 * ETP_FUND_Blended_Rate;
                    // All four 0.375 candidates are folded through MinOf in pairs to give one
                    // Room375.
                    Room375 = AsHelper.MinOf(AsHelper.MinOf(Room375A, Room375B), AsHelper.MinOf(Room375C, Room375D));
                    // The large sentinel stays in A when the rounded restart rate is above
                    // 0.99999, where the divisor (1 - rate) would be near zero or negative. That
                    // lets the MinOf below take B, C or D instead.
                    RestartRoomA = 999999999999;
                    if (ETP_FUND_RESTART_Blended_Rate_Rounded <= 0.99999)
                    {
                        RestartRoomA = (FaceAmountUL * ETP_UL_RESTART_Blended_Rate + ExpectedEOY_FA_TERM_SegmentAmount * ETP_TERM_RESTART_Blended_Rate - GuaranteedCSV) / (1 - ETP_FUND_RESTART_Blended_Rate);
                    }
                    // The restart rooms follow the same four-way pattern as the 0.375 rooms, but
                    // with restart rates at full weight instead of 0.375 times the ETP rates.
                    RestartRoomB = FaceAmountUL * ETP_UL_RESTART_Blended_Rate + ExpectedEOY_FA_TERM_SegmentAmount * ETP_TERM_RESTART_Blended_Rate + EightPercentFundRoom * ETP_FUND_RESTART_Blended_Rate - GuaranteedCSV;
                    RestartRoomC = 999999999999;
                    if (ETP_FUND_RESTART_Blended_Rate_Rounded <= 0.99999)
                    {
                        RestartRoomC = (FaceAmountUL * (ETP_UL_RESTART_Blended_Rate - NPRBlendedRateUL) + ExpectedEOY_FA_TERM_SegmentAmount * (ETP_TERM_RESTART_Blended_Rate - NPRBlendedRateTerm)) / (1 - ETP_FUND_RESTART_Blended_Rate);
                    }
                    RestartRoomD = FaceAmountUL * (ETP_UL_RESTART_Blended_Rate - NPRBlendedRateUL) + ExpectedEOY_FA_TERM_SegmentAmount * (ETP_TERM_RESTART_Blended_Rate - NPRBlendedRateTerm) + EightPercentFundRoom * ETP_FUND_RESTART_Blended_Rate;
                    RestartRoom = AsHelper.MinOf(AsHelper.MinOf(RestartRoomA, RestartRoomB), AsHelper.MinOf(RestartRoomC, RestartRoomD));
                    // RestartRoom appears in both inner MaxOf calls, so the outer MaxOf compares
                    // the factor, restart and 0.375 rooms. MinOf against EXEMPT_TEST_FUND then
                    // bounds the result by the incoming amount.
                    ExemptTestFundValue = AsHelper.MinOf(AsHelper.MaxOf(AsHelper.MaxOf(FactorRoom, RestartRoom), AsHelper.MaxOf(RestartRoom, Room375)), EXEMPT_TEST_FUND);
                }
            }
            // Written on every path, including when the room block is skipped, so the ETPs
            // dictionary passed in always holds the value this call returns.
            AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUND_VALAKey", ExemptTestFundValue);
            return ExemptTestFundValue;
        }
    }
}
