/*
 * Computes one amount for an illustration step by taking the smallest of several candidate limits
 * built from stored rates, face-amount factor arrays and scenario values. Execute reads every
 * input from the two dictionaries through the shared AsHelper. It then adjusts the UL blended rate
 * and the UL NPR rate, and forms candidates A, B, C and D, using BigK or its negative when a
 * formula is skipped. When their minimum does not exceed the expected end-of-year UL face amount,
 * a second pair of candidates replaces it. No state is kept between calls except the helper
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Numeric = System.Double;
using Amount = System.Double;
using Rate = System.Double;
using Index = System.Double;
using Percentage = System.Double;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL {
// @customer-unit-type CSharpCalcEngine
      public static class Function_ULIllustrationCalcIndexedExemptFund
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized, then shared
        /// by every call; all dictionary reads, rounding and min/max steps go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Returns min(A, B, C, D), or, when that is no more than ExpectedEOYULFaceAmount,
        /// min(ValueForClause5, BigC). DeathBenefitOption matters only when it equals "04" and the
        /// expected and scenario UL face amounts differ.
        /// </summary>
        public static double Execute(IllustrationContext illusCtx, Dictionary<string, object> ETPsDataCollection, Dictionary<string, object> ScenarioDataCollection, string DeathBenefitOption)
        {
            //variable, and literal constant declarations
            double BigK = 999999999999;
            var IndexSegment = 1;
            double One = 1;
            double zero = 0;
            int Zero = 0;
            int NegativeOne = -1;
            double minusone = -1.0d;
            string Checked = System.Convert.ToString("CHECKED");
            string Unchecked = System.Convert.ToString("UNCHECKED");
            bool True = true;
            bool False = false;
            string Seventh_YearPeriod = System.Convert.ToString("01");
            string Base_2Modified_Maturity = System.Convert.ToString("00");
            int One1 = 1;
            int Zero1 = 0;
            string NA_ = System.Convert.ToString("NA");
            double PiSubstitute = 3.141592;
            int Two = 2;
            string Vector__Vector__D13E5B27D173E324DCA420C25520F7CAD_3DD9A173C88742E24EE9B37FB464E6208_E3A10AAD9A59509D0420EFD1F20CC9323_46718AD7A081BB75FE1EBEBA999DBE230_EF7D543CD88B5F470FB1168F3CC91EEE = System.Convert.ToString("01");
            string _02 = System.Convert.ToString("02");
            string _01 = System.Convert.ToString("01");
            string _06 = System.Convert.ToString("02");
            string _01_ = System.Convert.ToString("01");
            string _103 = System.Convert.ToString("03");
            string _011 = System.Convert.ToString("01");
            string _12 = System.Convert.ToString("12");
            string T10_ = System.Convert.ToString("T10");
            string T10_RPB = System.Convert.ToString("T10RPB");
            string T15_ = System.Convert.ToString("T15");
            string T20_ = System.Convert.ToString("T20");
            string T30_ = System.Convert.ToString("T30");
            string Vector__Vector__D3E57EFAEA12A364DC82BC308FBEFECA5_3DD9A173C88742E24EE9B37FB464E6208_E3A10AAD9A59509D0420EFD1F20CC9323_D7D8DC71F58114697473E34E80541463_B358EA05D4913746F86F2BA0BFD4A1A6 = System.Convert.ToString("01");
            string _02_ = System.Convert.ToString("02");
            string _03_ = System.Convert.ToString("03");
            string _017 = System.Convert.ToString("01");
            string _03_5 = System.Convert.ToString("03");
            string _02_10 = System.Convert.ToString("02");
            string _04 = System.Convert.ToString("04");
            string Code_37 = System.Convert.ToString("37");
            string Vector__Vector__D9E5263418F2DD240BA0931063B707A7E_3DD9A173C88742E24EE9B37FB464E6208_E3A10AAD9A59509D0420EFD1F20CC9323_E3845A6111BC90EB38305F50D7F1D1C2F_4E34A83478ABCE8093036043C93C16B2 = System.Convert.ToString("01");
            string Code_35 = System.Convert.ToString("35");
            string Code_20 = System.Convert.ToString("20");
            string Code_07 = System.Convert.ToString("07");
            string Code_00 = System.Convert.ToString("00");
            string Code_01 = System.Convert.ToString("01");
            string Code_02 = System.Convert.ToString("02");
            string Code_01_2 = System.Convert.ToString("01");
            string Code_02_2 = System.Convert.ToString("02");
            string Code_00_2 = System.Convert.ToString("00");
            string Code_11 = System.Convert.ToString("11");
            string Code_10 = System.Convert.ToString("10");
            string Code_79 = System.Convert.ToString("79");
            string _01_2 = System.Convert.ToString("01");
            string _04_2 = System.Convert.ToString("04");
            string Vector__Vector__D17E582740B2C244B439180C1FF751A19_3DD9A173C88742E24EE9B37FB464E6208_E3A10AAD9A59509D0420EFD1F20CC9323_DBDEF6B3F64B9C636AE3C7E1699A490A_179093A185DCAC4747C8EA47C24F4EF3 = System.Convert.ToString("71");
            string Code_34 = System.Convert.ToString("34");
            string _01_3 = System.Convert.ToString("01");
            string _02_2 = System.Convert.ToString("02");
            string _103_2 = System.Convert.ToString("03");
            string _04_3 = System.Convert.ToString("04");
            string _01_4 = System.Convert.ToString("01");
            string _02_3 = System.Convert.ToString("02");
            string Code_34_2 = System.Convert.ToString("34");
            string Code_300 = System.Convert.ToString("300");
            string Code_341 = System.Convert.ToString("341");
            string Code_301 = System.Convert.ToString("301");
            string Code_340 = System.Convert.ToString("340");
            string Code_701 = System.Convert.ToString("701");
            string Code_700 = System.Convert.ToString("700");
            string Code_3401 = System.Convert.ToString("3401");
            string Code_3402 = System.Convert.ToString("3402");
            string Code_3403 = System.Convert.ToString("3403");
            string Code_131 = System.Convert.ToString("131");
            string Code_137 = System.Convert.ToString("137");
            string Code_520 = System.Convert.ToString("520");
            string Code_530 = System.Convert.ToString("530");
            string Code_700_2 = System.Convert.ToString("700");
            string Code_701_2 = System.Convert.ToString("701");
            string Vector__Vector__D2E547D08B8F95E46AB3CC1AD01AAD51B_3DD9A173C88742E24EE9B37FB464E6208_E3A10AAD9A59509D0420EFD1F20CC9323_C658EA95FC67F01349D483B323A1E38A3_6091E42147A0A81B34CCD4C4BD30B20E = System.Convert.ToString("01");
            string _02_4 = System.Convert.ToString("02");
            string _01_5 = System.Convert.ToString("01");
            string _02_5 = System.Convert.ToString("02");
            string _03_2 = System.Convert.ToString("03");
            string _01_6 = System.Convert.ToString("01");
            string _02_6 = System.Convert.ToString("02");
            string _01_7 = System.Convert.ToString("01");
            string _02_7 = System.Convert.ToString("02");
            string _03_3 = System.Convert.ToString("03");
            string Code_04 = System.Convert.ToString("04");
            string _05 = System.Convert.ToString("05");
            string _01_8 = System.Convert.ToString("01");
            string _02_8 = System.Convert.ToString("02");
            string _03_4 = System.Convert.ToString("03");
            string Code_04_2 = System.Convert.ToString("04");
            string Code_22 = System.Convert.ToString("22");
            string Code_34_3 = System.Convert.ToString("34");
            string Code_75 = System.Convert.ToString("75");
            string AAT_U_007 = System.Convert.ToString("76");
            string AAT_U_500 = System.Convert.ToString("77");
            string AAT_U_501 = System.Convert.ToString("78");
            string Literal_98 = System.Convert.ToString("08");
            string Literal_990 = System.Convert.ToString("80");
            string _01_9 = System.Convert.ToString("01");
            string _02_9 = System.Convert.ToString("02");
            int Literal_353 = 3;
            int Literal_354 = 1;
            int Literal_355 = 2;
            var Overloan_InterestRate = zero;
            var Amount = zero;
            var GuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, /*@type ScenarioValues[PrimitiveKeys] % @key GuaranteedCSV*/"GuaranteedCSVKey"));
            var FundBlended = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, /*@type ETPValues[PrimitiveKeys] % @key FUND_Blended_Rate*/"ETP_FUND_Blended_RateKey"));
            // Rounded to five places so it can be compared exactly with UnboostedBlended when BigC
            // is chosen.
            var Orginal_ndValue = AsHelper.ToDouble(AsHelper.Round(FundBlended, 5));
            var Term_blended = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, /*@type ETPValues[PrimitiveKeys] % @key TERM_Blended_Rate*/"ETP_TERM_Blended_RateKey"));
            var Unboosted_blended = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, /*@type ETPValues[PrimitiveKeys] % @key UL_Blended_Rate*/"ETP_UL_Blended_RateKey"));
            // Captured before Unboosted_blended is scaled below. The 0.99999 test and the BigC
            // equality test therefore use this rounded, unscaled rate, while the formulas use the
            // scaled one.
            var UnboostedBlended = AsHelper.ToDouble(AsHelper.Round(Unboosted_blended, 5));
            var ETP_FUND_FA_Array = new List<double?>(AsHelper.ToInt(0));
            ETP_FUND_FA_Array.AddRange(Enumerable.Repeat((double?) 0.0d, AsHelper.ToInt(0)));
            // Replaces the empty list just built with the stored list; the cast throws
            // InvalidCastException if the stored object is not a List<double?>.
            ETP_FUND_FA_Array = (List<double?>) AsHelper.ItemAtIndex(ETPsDataCollection, /*@type ETPValues[Arrays] % @key FUND_FA_Array*/"ETP_FUND_FA_ArrayKey");
            // Enumerable.Sum over nullable doubles skips nulls and returns 0 for an empty list, so
            // the cast to double does not fail on those inputs.
            var Fund_factor_Sum = (double)ETP_FUND_FA_Array.Sum();
            var ETP_TERM_FA_Array = new List<double?>(AsHelper.ToInt(0));
            ETP_TERM_FA_Array.AddRange(Enumerable.Repeat((double?) 0.0d, AsHelper.ToInt(0)));
            ETP_TERM_FA_Array = (List<double?>) AsHelper.ItemAtIndex(ETPsDataCollection, /*@type ETPValues[Arrays] % @key TERM_FA_Array*/"ETP_TERM_FA_ArrayKey");
            var Term_factor_Sum = (double)ETP_TERM_FA_Array.Sum();
            var ETP_UL_FA_Array = new List<double?>(AsHelper.ToInt(0));
            ETP_UL_FA_Array.AddRange(Enumerable.Repeat((double?) 0.0d, AsHelper.ToInt(0)));
            ETP_UL_FA_Array = (List<double?>) AsHelper.ItemAtIndex(ETPsDataCollection, /*@type ETPValues[Arrays] % @key UL_FA_Array*/"ETP_UL_FA_ArrayKey");
            var Unboosted_factor_Sum = (double)ETP_UL_FA_Array.Sum();
            var ExpectedEOYULFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, /*@type ETPValues[PrimitiveKeys] % @key ExpectedEOY_FA_UL_SegmentAmount*/"ExpectedEOY_FA_UL_SegmentAmountKey"));
            var ExpectedEOYTermFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, /*@type ETPValues[PrimitiveKeys] % @key ExpectedEOY_FA_TERM_SegmentAmount*/"ExpectedEOY_FA_TERM_SegmentAmountKey"));
            var FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, /*@type ScenarioValues[PrimitiveKeys] % @key FaceAmountUL*/"FaceAmountULKey"));
            var FaceAmountTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, /*@type ScenarioValues[PrimitiveKeys] % @key FaceAmountTerm*/"FaceAmountTermKey"));
            var FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, /*@type ScenarioValues[PrimitiveKeys] % @key FundValue*/"FundValueKey"));
            var Fund_GR = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, /*@type ScenarioValues[PrimitiveKeys] % @key FundNPRRate*/"FundNPRRateKey"));
            // Rounded growth rate, compared with the rounded UL NPR rate when deciding BigC.
            var Orginal_Growth_Rate_GR = AsHelper.ToDouble(AsHelper.Round(Fund_GR, 5));
            var UTUCommNPR = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, /*@type ScenarioValues[PrimitiveKeys] % @key NPRBlendedRateUL*/"NPRBlendedRateULKey"));
            var TCommNPR = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, /*@type ScenarioValues[PrimitiveKeys] % @key NPRBlendedRateTerm*/"NPRBlendedRateTermKey"));
            // U is 108% of the combined UL and term factor sums less the expected term face; C and
            // D repeat the same expression. Example: sums of 500 and 400 give 972, and less a term
            // face of 300 this gives U = 672. With an expected UL face of 800 and a fund value of
            // 700, V = 800 and the ratio is 0.84.
            var U = ((1.08d * (Unboosted_factor_Sum + Term_factor_Sum)) - ExpectedEOYTermFaceAmount);
            var V = AsHelper.MaxOf(ExpectedEOYULFaceAmount, FundValue);
            var RatioTUDAtDuration = U / V;
            // Only a ratio below 1 scales the UL rate, e.g. 0.84 * 0.05 = 0.042; a ratio of 1 or
            // more leaves it as read. A NaN ratio, as from 0/0, fails the test.
            if (RatioTUDAtDuration <  One) {
            Unboosted_blended = RatioTUDAtDuration * Unboosted_blended;
            }
            // When the two UL face amounts differ, the UL NPR rate is rescaled by FaceAmountUL /
            // ExpectedEOYULFaceAmount, e.g. 0.03 * 1000 / 800 = 0.0375.
            if (ExpectedEOYULFaceAmount != FaceAmountUL) {
            UTUCommNPR = (UTUCommNPR * FaceAmountUL) / ExpectedEOYULFaceAmount;
            // For option "04" the rate is also held at least 0.001 below the lower of the growth
            // rate and the scaled UL rate. With 0.04 and 0.042 the cap is 0.039, so 0.0375 stands.
            if (DeathBenefitOption == _04) {
            UTUCommNPR = (AsHelper.MinOf(UTUCommNPR, (AsHelper.MinOf(Fund_GR, Unboosted_blended) - 0.001d)));
            }
            }
            // Rounded copy, used only in the BigC test against the rounded growth rate.
            var UnboostedCommNPR = AsHelper.ToDouble(AsHelper.Round(UTUCommNPR, 5));
            var A = BigK;
            // The -BigK set here survives only when the next test fails, that is when the rounded
            // unscaled UL rate is above 0.99999, because that test overwrites A.
            if (((ExpectedEOYTermFaceAmount * Term_blended) < GuaranteedCSV)) {
            A = (-1d * BigK);
            }
            // The guard reads the rounded unscaled rate, but the division uses one minus the
            // scaled rate.
            if (UnboostedBlended <= 0.99999d) {
            A = (((ExpectedEOYTermFaceAmount * Term_blended) - GuaranteedCSV) / (One - Unboosted_blended));
            }
            var B = BigK;
            // B is computed only when the growth rate exceeds the adjusted UL rate. Otherwise
            // it stays at the positive sentinel.
            if (Fund_GR > Unboosted_blended) {
            B = (ExpectedEOYTermFaceAmount * (Term_blended - TCommNPR)) / (Fund_GR - Unboosted_blended);
            }
            // C is U times the scaled UL rate, plus the term face times the term rate, less
            // GuaranteedCSV.
            var C = ((1.08d * (Unboosted_factor_Sum + Term_factor_Sum) - ExpectedEOYTermFaceAmount) * Unboosted_blended + ExpectedEOYTermFaceAmount * Term_blended - GuaranteedCSV);
            // D is the same sum with the term rate taken net of TCommNPR, divided by the unrounded
            // growth rate; a growth rate of zero makes this division give infinity or NaN.
            var D = (((1.08d * (Unboosted_factor_Sum + Term_factor_Sum) - ExpectedEOYTermFaceAmount) * Unboosted_blended + ExpectedEOYTermFaceAmount * (Term_blended - TCommNPR)) / Fund_GR);
            // The smallest candidate wins, so an A or B left at +BigK drops out, while an A of
            // -BigK sends the result into the branch below.
            var RAB_AT_GCC = AsHelper.MinOf(AsHelper.MinOf(A, B), AsHelper.MinOf(C, D));
            // Inside this branch the limit is rebuilt from the full expected UL face rather than
            // from U.
            if (RAB_AT_GCC <= ExpectedEOYULFaceAmount) {
            var ValueForClause5 = ((ExpectedEOYULFaceAmount * Unboosted_blended + ExpectedEOYTermFaceAmount * Term_blended - GuaranteedCSV));
            var BigC = zero;
            // BigC starts at a BigK sign only when the two five-place rounded rates are exactly
            // equal; otherwise it starts at zero.
            if (UnboostedBlended == Orginal_ndValue) {
            BigC = BigK;
            // Chooses -BigK when the NPR-weighted faces exceed the rate-weighted faces, so BigC
            // becomes the minimum; otherwise +BigK leaves ValueForClause5 as the result.
            if (((ExpectedEOYULFaceAmount * UTUCommNPR) + (ExpectedEOYTermFaceAmount * TCommNPR)) > ((ExpectedEOYULFaceAmount * Unboosted_blended) + (ExpectedEOYTermFaceAmount * Term_blended))) {
            BigC = (-1d * BigK);
            }
            }
            // When the rounded NPR and growth rates differ, this formula overwrites any BigC set
            // above, and its divisor uses the unrounded rates. When those rounded rates match and
            // the rounded UL and fund rates did not, BigC stays 0 and the result is
            // min(ValueForClause5, 0).
            if (UnboostedCommNPR != Orginal_Growth_Rate_GR) {
            BigC = ((ExpectedEOYULFaceAmount * (Unboosted_blended - UTUCommNPR) + ExpectedEOYTermFaceAmount * (Term_blended - TCommNPR)) / (Fund_GR - UTUCommNPR));
            }
            // Replaces the earlier minimum; when this branch is skipped, the return yields min(A,
            // B, C, D) unchanged.
            RAB_AT_GCC = AsHelper.MinOf(ValueForClause5, BigC);
            } return RAB_AT_GCC;
        }
    }
}
