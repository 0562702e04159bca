/*
 * Works out an exempt-test fund limit for a universal life illustration as the smallest of four
 * candidate formulas built from blended rates, face amounts and a guaranteed cash value. Rates,
 * the expected end-of-year term amount and three face-amount arrays come from the ETP collection.
 * NPR rates, face amounts and the guaranteed cash value come from the scenario collection. The
 * cash value is read from "GuaranteedCSVKey", which Function_ULIllustrationCalcGuaranteedCashValue
 * writes, so that function has to run first for the same scenario. The four candidates, the 8%
 * fund room, the blended rates and the final limit are written back into the ETP collection, and
 * the limit is also returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using MoreLinq;
using System.Xml.XPath;
using Newtonsoft.Json;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationCalcFacePlusFundExemptFund
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, then shared by every
		/// call.
		/// </summary>
		readonly static IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// ETPsDataCollection is changed in place by the writes at the end. ScenarioDataCollection
		/// is only read.
		/// </summary>
		public static Double Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string, object> ETPsDataCollection, Dictionary<string, object> ScenarioDataCollection)
		{
			Double HighConstVal = 0;
			Int32 IntegerOne = 0;
			Double DoubleOne = 0;
			Double DoubleZero = 0;
			Int32 NumberZero = 0;
			Int32 NumberNegativeOne = 0;
			Double DoubleNegativeOne = 0;
			String TestSuccessCheck = string.Empty;
			String TestFailureCheck = string.Empty;
			Boolean BooleanTrueVal = false;
			Boolean BooleanFalseVal = false;
			String LeadingZeroTwoBytesVAL = string.Empty;
			String LeadingEmptyTwoBytesVAL = string.Empty;
			Int32 TestSeqValsVAL = 0;
			Int32 IntegerZero = 0;
			String TestNA = string.Empty;
			Double TestPI = 0;
			Int32 IntegerTwo = 0;
			Double NPRBlendedRateUL;
			Double NPRBlendedRateTerm;
			Double GuaranteedCashValue;
			Double ETP_FUND_Blended_Rate;
			Double ETP_FUND_Blended_Rate_1dp;
			Double ETP_TERM_Blended_Rate;
			Double ETP_UL_Blended_Rate;
			Double FaceAmountUL;
			Double FaceAmountTERM;
			List<Double?> ETP_FUND_FA_Array;
			Double SUM_ETP_FUND_FA_Array_OVER;
			List<Double?> ETP_TERM_FA_Array;
			Double SUM_ETP_TERM_FA_Array_OVER;
			List<Double?> ETP_UL_FA_Array;
			Double SUM_ETP_UL_FA_Array_OVER;
			Double ExpectedEndYearAVHassleTERM;
			Double EIGHT_PERCENT_FUND_ROOM;
			Double ExemptTestFundVAL1;
			Double ExemptTestFundVAL2;
			Double ExemptTestFundVAL3;
			Double ExemptTestFundVAL4;
			Double ExemptTestFund;
			HighConstVal = AsHelper.ToDouble(999999999999);
			IntegerOne = AsHelper.ToInt(1);
			DoubleOne = AsHelper.ToDouble(1);
			DoubleZero = AsHelper.ToDouble(0);
			NumberZero = AsHelper.ToInt(0);
			NumberNegativeOne = AsHelper.ToInt(-1);
			DoubleNegativeOne = AsHelper.ToDouble(-1);
			TestSuccessCheck = Convert.ToString("CHECKED");
			TestFailureCheck = Convert.ToString("UNCHECKED");
			BooleanTrueVal = AsHelper.ToBool(true);
			BooleanFalseVal = AsHelper.ToBool(false);
			LeadingZeroTwoBytesVAL = Convert.ToString("01");
			LeadingEmptyTwoBytesVAL = Convert.ToString("00");
			TestSeqValsVAL = AsHelper.ToInt(1);
			IntegerZero = AsHelper.ToInt(0);
			TestNA = Convert.ToString("NA");
			TestPI = AsHelper.ToDouble(3.141592);
			IntegerTwo = AsHelper.ToInt(2);
			NPRBlendedRateUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
			NPRBlendedRateTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
			GuaranteedCashValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
			ETP_FUND_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Blended_RateKey"));
			// This rounded copy only decides whether the divisions below run. The formulas
			// themselves use the unrounded ETP_FUND_Blended_Rate.
			ETP_FUND_Blended_Rate_1dp = AsHelper.ToDouble(AsHelper.Round(ETP_FUND_Blended_Rate, 5));
			ETP_TERM_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Blended_RateKey"));
			ETP_UL_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Blended_RateKey"));
			FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
			FaceAmountTERM = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
			ETP_FUND_FA_Array = new List<Double?>(AsHelper.ToInt(0));
			ETP_FUND_FA_Array.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
			// The empty list built just above is replaced by the list stored in the collection.
			// The nullable Sum skips null entries, and an empty list sums to 0.
			ETP_FUND_FA_Array = (List<Double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey");
			SUM_ETP_FUND_FA_Array_OVER = ETP_FUND_FA_Array.Sum().Value;
			ETP_TERM_FA_Array = new List<Double?>(AsHelper.ToInt(0));
			ETP_TERM_FA_Array.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
			ETP_TERM_FA_Array = (List<Double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey");
			SUM_ETP_TERM_FA_Array_OVER = ETP_TERM_FA_Array.Sum().Value;
			ETP_UL_FA_Array = new List<Double?>(AsHelper.ToInt(0));
			ETP_UL_FA_Array.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
			ETP_UL_FA_Array = (List<Double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
			SUM_ETP_UL_FA_Array_OVER = ETP_UL_FA_Array.Sum().Value;
			ExpectedEndYearAVHassleTERM = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ExpectedEOY_FA_TERM_SegmentAmountKey"));
			// Example: face-amount sums of 100000, 50000 and 50000 total 200000, and 1.08 times
			// that is 216000. Subtracting FaceAmountUL 150000 and ExpectedEndYearAVHassleTERM
			// 40000 leaves 26000. A negative result is kept and flows into VAL2 and VAL4 as it is.
			EIGHT_PERCENT_FUND_ROOM = 1.08 * (SUM_ETP_FUND_FA_Array_OVER + SUM_ETP_TERM_FA_Array_OVER + SUM_ETP_UL_FA_Array_OVER) - FaceAmountUL - ExpectedEndYearAVHassleTERM;
			// VAL1 keeps HighConstVal when the guard below fails. Because that value is far above
			// any realistic candidate, it drops out of the minimum at the end.
			ExemptTestFundVAL1 = HighConstVal;
			// The guard checks the rounded rate. A fund rate of 1.0 or more fails it, so the
			// division by 1 - ETP_FUND_Blended_Rate is never done with a zero or negative divisor.
			if (ETP_FUND_Blended_Rate_1dp <= 0.99999)
			{
				// Example: UL 150000 × 0.6 plus term 40000 × 0.5 is 110000; minus a guaranteed
				// cash value of 20000 gives 90000. With a fund rate of 0.25, dividing by 0.75
				// gives 120000.
				ExemptTestFundVAL1 = (FaceAmountUL * ETP_UL_Blended_Rate + ExpectedEndYearAVHassleTERM * ETP_TERM_Blended_Rate - GuaranteedCashValue) / (1 - ETP_FUND_Blended_Rate);
			}
			// This candidate adds the 8% fund room times the fund rate instead of dividing by 1
			// minus that rate, so it needs no guard and always has a computed value.
			ExemptTestFundVAL2 = FaceAmountUL * ETP_UL_Blended_Rate + ExpectedEndYearAVHassleTERM * ETP_TERM_Blended_Rate + EIGHT_PERCENT_FUND_ROOM * ETP_FUND_Blended_Rate - GuaranteedCashValue;
			// VAL3 follows the same fallback rule as VAL1.
			ExemptTestFundVAL3 = HighConstVal;
			if (ETP_FUND_Blended_Rate_1dp <= 0.99999)
			{
				// This is VAL1 with the NPR rates subtracted from the UL and term rates, and with
				// no guaranteed cash value deducted.
				ExemptTestFundVAL3 = (FaceAmountUL * (ETP_UL_Blended_Rate - NPRBlendedRateUL) + ExpectedEndYearAVHassleTERM * (ETP_TERM_Blended_Rate - NPRBlendedRateTerm)) / (1 - ETP_FUND_Blended_Rate);
			}
			// This is VAL2 on the same NPR-adjusted rates, again without the guaranteed cash
			// value.
			ExemptTestFundVAL4 = FaceAmountUL * (ETP_UL_Blended_Rate - NPRBlendedRateUL) + ExpectedEndYearAVHassleTERM * (ETP_TERM_Blended_Rate - NPRBlendedRateTerm) + EIGHT_PERCENT_FUND_ROOM * ETP_FUND_Blended_Rate;
			// The result is the minimum of all four candidates, and the pairing of the nested
			// MinOf calls does not change it.
			ExemptTestFund = AsHelper.MinOf((AsHelper.MinOf(ExemptTestFundVAL1, ExemptTestFundVAL2)), (AsHelper.MinOf(ExemptTestFundVAL3, ExemptTestFundVAL4)));
			AsHelper.CollectionSetValue(ETPsDataCollection, "EIGHT_PERCENT_FUND_ROOMKey", EIGHT_PERCENT_FUND_ROOM);
			// The blended rates are written back unrounded, with the same values read at the
			// start.
			AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Blended_RateKey", ETP_FUND_Blended_Rate);
			AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Blended_RateKey", ETP_TERM_Blended_Rate);
			AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Blended_RateKey", ETP_UL_Blended_Rate);
			AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUND_VAL1Key", ExemptTestFundVAL1);
			AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUND_VAL2Key", ExemptTestFundVAL2);
			AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUND_VAL3Key", ExemptTestFundVAL3);
			AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUND_VAL4Key", ExemptTestFundVAL4);
			AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUNDKey", ExemptTestFund);
			return ExemptTestFund;
		}
	}
}
