/*
 * Computes a capped fund test value for one illustration year and writes it back into the ETP data
 * collection. Rates, face amounts and fund values are read by key from the ETP and scenario
 * dictionaries. The UL blended rates are scaled down when needed, and the UL NPR rate is adjusted.
 * Three candidate amounts are then built from the prior accumulation fund, the base ETP rates and
 * the restart ETP rates. The largest candidate, capped at EXEMPT_TEST_FUND, is both stored under
 * "EXEMPT_TEST_FUND_VALAKey" and returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{

	public static class Function_ULIllustrationCalcIndexed250TestFund
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, and shared by every
		/// call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		public static double Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, Object> ETPsDataCollection, System.Collections.Generic.Dictionary<string, Object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string, Object> OutputArraysCollection, double EXEMPT_TEST_FUND, int PreTestTrigger, string DeathBenefitOption)  
		{
			 //Following fields are defined as String
			 String DBOP_4;
			 //Following fields are defined as Int
			 int EOY_PolicyYear;
			 int BOY_PolicyYear;
			 int Year;
			 int Ret_Duration;
			 int YearlyAccumulationFundArrayLoop;
			 int AccFundArrayIndex1;
			 int AccFundArrayIndex2;
			 //Following fields are defined as Double
			 double BidVersion;
			 double MissingDataAlert;
			 double OneDbl;
			 double GuaranteedCSV;
			 double ETP_FUND_Blended_Rate;
			 double ETP_TERM_Blended_Rate;
			 double ETP_UL_Blended_Rate;
			 double ETP_FUND_RESTART_Blended_Rate;
			 double ETP_FUND_RESTART_Blended_Rate_5;
			 double ETP_TERM_RESTART_Blended_Rate;
			 double ETP_UL_RESTART_Blended_Rate;
			 List <double?> ETP_FUND_FA_Array;
			 double ETP_FUND_FA_Value;
			 List <double?> ETP_TERM_FA_Array;
			 double ETP_TERM_FA_Value;
			 List <double?> ETP_UL_FA_Array;
			 double ETP_UL_FA_Value;
			 double ExpectedEOY_FA_UL_SegmentAmount;
			 double ExpectedEOY_FA_TERM_SegmentAmount;
			 double FaceAmount1;
			 double FaceAmount2;
			 double FundValue;
			 double NPR_Blended_Rate1;
			 double NPR_Blended_Rate2;
			 double FundNPR;
			 double NPR_3;
			 double NPR_Blended_Rate1_5;
			 double temp_1;
			 double InsDeathBenefitTrigger;
			 double Fund_MaxIDB;
			 double Fund_MaxIDB_Npr;
			 double tempValue;
			 double Test250Fund1;
			 double Test250Fund2;
			 List <int?> ETP_FUND_Duration_Array;
			 List <double?> YearlyAccumulationFundArray;
			 double Sp_Test250Fund;
			 double Sp_Nlp_TestFund;
			 double SkipUnskipTest250Fund;
			 double SpDBOPT1Skip_TestFund;
			 double Unisp_Nlp_TestFund = 0;
			 double LnlpTestFund;
			 double SpDBOP2Skip_TestFund = 0;
			 double SkipNlpTestFund;
			 double SkipLnlpTestFund = 0;
			 double NlpLnlpSnlpTestFund;
			 double LnlpSnlpTestFund;
			 double SpLnlpSnlpTestFund;
			 double RestartLnlpTestFund;
			 double RestartInsDeathBenefitTrigger;
			 double RestartFund_MaxIDB;
			 double RestartFund_MaxIDB_Npr;

			 DBOP_4 = System.Convert.ToString("04");
			 // Used as a large sentinel so that a MinOf picks the other operand; its negation
			 // forces a MinOf to pick it instead.
			 MissingDataAlert = AsHelper.ToDouble(999999999999);
			 OneDbl = AsHelper.ToDouble(1);
			 // Only 0 and 1 are compared against PreTestTrigger, to tell the beginning-of-year
			 // case from the end-of-year case.
			 EOY_PolicyYear = AsHelper.ToInt(1);
			 BOY_PolicyYear = AsHelper.ToInt(0);
			 GuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
			 ETP_FUND_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Blended_RateKey"));
			 ETP_TERM_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Blended_RateKey"));
			 ETP_UL_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Blended_RateKey"));
			 ETP_FUND_RESTART_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_RESTART_Blended_RateKey"));
			 // The rounding to five places feeds the restart gate below, where rates that round to
			 // 1 or more skip that formula.
			 ETP_FUND_RESTART_Blended_Rate_5 = AsHelper.ToDouble((AsHelper.Round(ETP_FUND_RESTART_Blended_Rate,5)));
			 ETP_TERM_RESTART_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_RESTART_Blended_RateKey"));
			 ETP_UL_RESTART_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_RESTART_Blended_RateKey"));

			 ETP_FUND_FA_Array = new List<double?>(AsHelper.ToInt(0));
			 ETP_FUND_FA_Array.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
			 // The empty list built above is replaced by the list stored in the collection, so the
			 // cast fails if another type is stored. Sum skips null entries and gives 0 for an
			 // empty list, so .Value does not throw.
			 ETP_FUND_FA_Array =((List<double?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey")));
			 ETP_FUND_FA_Value = ETP_FUND_FA_Array.Sum().Value;
			 ETP_TERM_FA_Array = new List<double?>(AsHelper.ToInt(0));
			 ETP_TERM_FA_Array.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
			 ETP_TERM_FA_Array =((List<double?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey")));
			 ETP_TERM_FA_Value = ETP_TERM_FA_Array.Sum().Value;
			 ETP_UL_FA_Array = new List<double?>(AsHelper.ToInt(0));
			 ETP_UL_FA_Array.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
			 ETP_UL_FA_Array =((List<double?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey")));
			 ETP_UL_FA_Value = ETP_UL_FA_Array.Sum().Value;
			 ExpectedEOY_FA_UL_SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ExpectedEOY_FA_UL_SegmentAmountKey"));
			 ExpectedEOY_FA_TERM_SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ExpectedEOY_FA_TERM_SegmentAmountKey"));
			 Year = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
			 FaceAmount1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
			 FaceAmount2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
			 FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
			 NPR_Blended_Rate1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
			 NPR_Blended_Rate2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
			 FundNPR = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));
			 // NPR_3 and NPR_Blended_Rate1_5 are compared after rounding, so rates differing only
			 // beyond five places count as equal.
			 NPR_3 = AsHelper.ToDouble((AsHelper.Round(FundNPR,5)));
			 // Example: UL FA 100000, term FA 50000 and expected term 40000 give 1.08*150000-40000
			 // = 122000.
			 temp_1 = ((1.08) * ((ETP_UL_FA_Value) + (ETP_TERM_FA_Value))) - (ExpectedEOY_FA_TERM_SegmentAmount);
			 Test250Fund1 = AsHelper.MaxOf(ExpectedEOY_FA_UL_SegmentAmount,FundValue);
			 // With an expected UL amount of 130000 above the fund value, tempValue =
			 // 122000/130000 ≈ 0.938.
			 tempValue = (temp_1) / (Test250Fund1);
			 // The UL rates are only ever scaled down, never up, since the scaling runs only when
			 // the ratio is below 1.
			 if(tempValue < OneDbl)
			 {
			 ETP_UL_Blended_Rate = (tempValue) * (ETP_UL_Blended_Rate);
			 ETP_UL_RESTART_Blended_Rate = (tempValue) * (ETP_UL_RESTART_Blended_Rate);
			 }

			 if(ExpectedEOY_FA_UL_SegmentAmount != FaceAmount1)
			 {
			 // The UL NPR rate is rescaled from face amount to expected segment amount. Example:
			 // 0.02*150000/120000 = 0.025.
			 NPR_Blended_Rate1 = ((NPR_Blended_Rate1) * (FaceAmount1)) / (ExpectedEOY_FA_UL_SegmentAmount);
			 if(DeathBenefitOption == DBOP_4)
			 {
			 // Under option "04", the rate is also held at least 0.001 below both FundNPR and the
			 // scaled UL ETP rate.
			 NPR_Blended_Rate1 = AsHelper.MinOf(NPR_Blended_Rate1,((AsHelper.MinOf(FundNPR,ETP_UL_Blended_Rate)) - (0.001)));
			 }
			 }

			 NPR_Blended_Rate1_5 = AsHelper.ToDouble((AsHelper.Round(NPR_Blended_Rate1,5)));
			 // Stays 1 unless the duration branches below raise it. It multiplies the accumulation
			 // fund value in the single-premium tests.
			 BidVersion = OneDbl;

			 // If none of the branches below run, EXEMPT_TEST_FUND is returned unchanged.
			 Test250Fund2 = EXEMPT_TEST_FUND;
			 ETP_FUND_Duration_Array = new List<int?>(AsHelper.ToInt(0));
			 ETP_FUND_Duration_Array.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
			 ETP_FUND_Duration_Array =((List<int?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey")));
			 // Max ignores nulls, but it returns null for an empty or all-null list, and then
			 // .Value throws InvalidOperationException.
			 Ret_Duration = ETP_FUND_Duration_Array.Max().Value;
			 if(Ret_Duration >= 8)
			 {
			 YearlyAccumulationFundArray = new List<double?>(AsHelper.ToInt(0));
			 YearlyAccumulationFundArray.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
			 YearlyAccumulationFundArray =((List<double?>)(AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAccumulationFundArrayKey")));

			 // The default lookup index is Year-2. Example: Year 12 reads index 10, while
			 // durations of 9 and 10+ move it back to 9 and 8.
			 YearlyAccumulationFundArrayLoop = (Year) - (1);

			 Sp_Test250Fund = AsHelper.ToDouble((AsHelper.ItemAtIndex(((IList)YearlyAccumulationFundArray), (YearlyAccumulationFundArrayLoop) - (1))));
			 // The duration-8 and duration-9 overrides apply only when PreTestTrigger equals
			 // BOY_PolicyYear (0).
			 if(PreTestTrigger == BOY_PolicyYear)
			 {
			 if(Ret_Duration == 8)
			 {
			 BidVersion = 2;
			 }

			 if(Ret_Duration == 9)
			 {
			 BidVersion = 2.2;
			 AccFundArrayIndex1 = (Year) - (2);
			 Sp_Test250Fund = AsHelper.ToDouble((AsHelper.ItemAtIndex(((IList)YearlyAccumulationFundArray), (AccFundArrayIndex1) - (1))));
			 }

			 }

			 // This override runs whatever the trigger value. It replaces any duration-9 value
			 // because it comes later.
			 if(Ret_Duration >= 10)
			 {
			 BidVersion = 2.5;
			 AccFundArrayIndex2 = (Year) - (3);
			 Sp_Test250Fund = AsHelper.ToDouble((AsHelper.ItemAtIndex(((IList)YearlyAccumulationFundArray), (AccFundArrayIndex2) - (1))));
			 }

			 // && binds tighter than ||. Durations of 8 or 9 qualify only at trigger 0, durations
			 // of 10 or more at trigger 0 or 1, and any other trigger skips all of it.
			 if(Ret_Duration >= 8 && PreTestTrigger == BOY_PolicyYear || Ret_Duration >= 10 && PreTestTrigger == EOY_PolicyYear)
			 {
			 SpDBOPT1Skip_TestFund = ((BidVersion) * (Sp_Test250Fund)) - (GuaranteedCSV);
			 Sp_Nlp_TestFund = (((BidVersion) * (Sp_Test250Fund)) - ((ExpectedEOY_FA_TERM_SegmentAmount) * (NPR_Blended_Rate2))) / (FundNPR);
			 SkipUnskipTest250Fund = AsHelper.MinOf(SpDBOPT1Skip_TestFund,Sp_Nlp_TestFund);
			 // The unisex formula refines the candidate only when the first minimum does not
			 // exceed the expected UL amount.
			 if(SkipUnskipTest250Fund <= ExpectedEOY_FA_UL_SegmentAmount)
			 {
			 // When the rounded rates match, dividing by FundNPR-NPR_Blended_Rate1 is avoided. The
			 // sentinel then becomes +large, or -large when the NPR charges exceed the scaled
			 // fund.
			 if(NPR_Blended_Rate1_5 == NPR_3)
			 {
			 Unisp_Nlp_TestFund = MissingDataAlert;
			 if(((ExpectedEOY_FA_UL_SegmentAmount) * (NPR_Blended_Rate1)) + ((ExpectedEOY_FA_TERM_SegmentAmount) * (NPR_Blended_Rate2)) > ((BidVersion) * (Sp_Test250Fund)))
			 {
			 Unisp_Nlp_TestFund = (-1) * (MissingDataAlert);
			 }

			 }

			 if(NPR_Blended_Rate1_5 != NPR_3)
			 {
			 Unisp_Nlp_TestFund = (((BidVersion) * (Sp_Test250Fund)) - ((ExpectedEOY_FA_UL_SegmentAmount) * (NPR_Blended_Rate1)) - ((ExpectedEOY_FA_TERM_SegmentAmount) * (NPR_Blended_Rate2))) / ((FundNPR) - (NPR_Blended_Rate1));
			 }

			 SkipUnskipTest250Fund = AsHelper.MinOf(SpDBOPT1Skip_TestFund,Unisp_Nlp_TestFund);
			 }

			 // The base ETP block uses 0.375 times the base ETP rates, and it divides by 1 minus
			 // that factor on the UL rate.
			 LnlpTestFund = (((0.375) * (ExpectedEOY_FA_TERM_SegmentAmount) * (ETP_TERM_Blended_Rate)) - (GuaranteedCSV)) / (1 - ((0.375) * (ETP_UL_Blended_Rate)));
			 InsDeathBenefitTrigger = MissingDataAlert;
			 // The trigger is only computed when the denominator is positive; otherwise the
			 // sentinel keeps it out of the minimum below.
			 if(FundNPR > ((0.375) * (ETP_UL_Blended_Rate)))
			 {
			 InsDeathBenefitTrigger = (ExpectedEOY_FA_TERM_SegmentAmount) * (((0.375) * (ETP_TERM_Blended_Rate)) - (NPR_Blended_Rate2)) / ((FundNPR) - ((0.375) * (ETP_UL_Blended_Rate)));
			 }

			 // This reuses the temp_1 expression from above, built from the original FA sums
			 // rather than the scaled values.
			 Fund_MaxIDB = ((0.375) * (ETP_UL_Blended_Rate) * (((1.08) * ((ETP_UL_FA_Value) + (ETP_TERM_FA_Value))) - (ExpectedEOY_FA_TERM_SegmentAmount))) + ((0.375) * (ETP_TERM_Blended_Rate) * (ExpectedEOY_FA_TERM_SegmentAmount)) - (GuaranteedCSV);
			 Fund_MaxIDB_Npr = (((0.375) * (ETP_UL_Blended_Rate) * (((1.08) * ((ETP_UL_FA_Value) + (ETP_TERM_FA_Value))) - (ExpectedEOY_FA_TERM_SegmentAmount))) + ((((0.375) * (ETP_TERM_Blended_Rate)) - (NPR_Blended_Rate2)) * (ExpectedEOY_FA_TERM_SegmentAmount))) / (FundNPR);
			 // The base ETP candidate starts as the smallest of the four base limits.
			 NlpLnlpSnlpTestFund = AsHelper.MinOf(AsHelper.MinOf(LnlpTestFund,InsDeathBenefitTrigger),AsHelper.MinOf(Fund_MaxIDB,Fund_MaxIDB_Npr));
			 if(NlpLnlpSnlpTestFund <= ExpectedEOY_FA_UL_SegmentAmount)
			 {
			 SpLnlpSnlpTestFund = ((0.375) * (((ExpectedEOY_FA_UL_SegmentAmount) * (ETP_UL_Blended_Rate)) + ((ExpectedEOY_FA_TERM_SegmentAmount) * (ETP_TERM_Blended_Rate)))) - (GuaranteedCSV);
			 // This mirrors the single-premium branch, with 0.375 times the base ETP charges in
			 // place of the scaled accumulation fund.
			 if(NPR_Blended_Rate1_5 == NPR_3)
			 {
			 SpDBOP2Skip_TestFund = MissingDataAlert;
			 if(((ExpectedEOY_FA_UL_SegmentAmount) * (NPR_Blended_Rate1)) + ((ExpectedEOY_FA_TERM_SegmentAmount) * (NPR_Blended_Rate2)) > (0.375) * (((ExpectedEOY_FA_UL_SegmentAmount) * (ETP_UL_Blended_Rate)) + ((ExpectedEOY_FA_TERM_SegmentAmount) * (ETP_TERM_Blended_Rate))))
			 {
			 SpDBOP2Skip_TestFund = (-1) * (MissingDataAlert);
			 }

			 }

			 if(NPR_Blended_Rate1_5 != NPR_3)
			 {
			 SpDBOP2Skip_TestFund = (((ExpectedEOY_FA_UL_SegmentAmount) * (((0.375) * (ETP_UL_Blended_Rate)) - (NPR_Blended_Rate1))) + ((ExpectedEOY_FA_TERM_SegmentAmount) * (((0.375) * (ETP_TERM_Blended_Rate)) - (NPR_Blended_Rate2)))) / ((FundNPR) - (NPR_Blended_Rate1));
			 }

			 NlpLnlpSnlpTestFund = AsHelper.MinOf(SpLnlpSnlpTestFund,SpDBOP2Skip_TestFund);
			 }

			 RestartLnlpTestFund = MissingDataAlert;
			 // The restart formula's denominator is 1 minus the restart UL rate. It is used only
			 // when the rounded restart fund rate is at most 0.99999; otherwise the sentinel keeps
			 // the max large.
			 if(ETP_FUND_RESTART_Blended_Rate_5 <= 0.99999)
			 {
			 RestartLnlpTestFund = (((ExpectedEOY_FA_TERM_SegmentAmount) * (ETP_TERM_RESTART_Blended_Rate)) - (GuaranteedCSV)) / (1 - (ETP_UL_RESTART_Blended_Rate));
			 }

			 RestartInsDeathBenefitTrigger = MissingDataAlert;
			 // The condition is >=, so equal rates reach a division by zero. That gives a signed
			 // infinity or NaN, not an exception, because the values are doubles.
			 if(FundNPR >= ETP_UL_RESTART_Blended_Rate)
			 {
			 RestartInsDeathBenefitTrigger = (ExpectedEOY_FA_TERM_SegmentAmount) * ((ETP_TERM_RESTART_Blended_Rate) - (NPR_Blended_Rate2)) / ((FundNPR) - (ETP_UL_RESTART_Blended_Rate));
			 }

			 // These are the same shapes as the base ETP limits, but with the restart rates at
			 // full weight instead of 0.375.
			 RestartFund_MaxIDB = ((((1.08) * ((ETP_UL_FA_Value) + (ETP_TERM_FA_Value))) - (ExpectedEOY_FA_TERM_SegmentAmount)) * (ETP_UL_RESTART_Blended_Rate)) + ((ExpectedEOY_FA_TERM_SegmentAmount) * (ETP_TERM_RESTART_Blended_Rate)) - (GuaranteedCSV);
			 RestartFund_MaxIDB_Npr = (((((1.08) * ((ETP_UL_FA_Value) + (ETP_TERM_FA_Value))) - (ExpectedEOY_FA_TERM_SegmentAmount)) * (ETP_UL_RESTART_Blended_Rate)) + ((ExpectedEOY_FA_TERM_SegmentAmount) * ((ETP_TERM_RESTART_Blended_Rate) - (NPR_Blended_Rate2)))) / (FundNPR);
			 LnlpSnlpTestFund = AsHelper.MinOf(AsHelper.MinOf(RestartLnlpTestFund,RestartInsDeathBenefitTrigger),AsHelper.MinOf(RestartFund_MaxIDB,RestartFund_MaxIDB_Npr));
			 if(LnlpSnlpTestFund <= ExpectedEOY_FA_UL_SegmentAmount)
			 {
			 SkipNlpTestFund = ((ExpectedEOY_FA_UL_SegmentAmount) * (ETP_UL_RESTART_Blended_Rate)) + ((ExpectedEOY_FA_TERM_SegmentAmount) * (ETP_TERM_RESTART_Blended_Rate)) - (GuaranteedCSV);
			 // This mirrors the two branches above, using the unscaled restart charges as the
			 // comparison amount.
			 if(NPR_Blended_Rate1_5 == NPR_3)
			 {
			 SkipLnlpTestFund = MissingDataAlert;
			 if(((ExpectedEOY_FA_UL_SegmentAmount) * (NPR_Blended_Rate1)) + ((ExpectedEOY_FA_TERM_SegmentAmount) * (NPR_Blended_Rate2)) > (((ExpectedEOY_FA_UL_SegmentAmount) * (ETP_UL_RESTART_Blended_Rate)) + ((ExpectedEOY_FA_TERM_SegmentAmount) * (ETP_TERM_RESTART_Blended_Rate))))
			 {
			 SkipLnlpTestFund = (-1) * (MissingDataAlert);
			 }

			 }

			 if(NPR_Blended_Rate1_5 != NPR_3)
			 {
			 SkipLnlpTestFund = (((ExpectedEOY_FA_UL_SegmentAmount) * ((ETP_UL_RESTART_Blended_Rate) - (NPR_Blended_Rate1))) + ((ExpectedEOY_FA_TERM_SegmentAmount) * ((ETP_TERM_RESTART_Blended_Rate) - (NPR_Blended_Rate2)))) / ((FundNPR) - (NPR_Blended_Rate1));
			 }

			 LnlpSnlpTestFund = AsHelper.MinOf(SkipNlpTestFund,SkipLnlpTestFund);
			 }

			 // The largest of the three candidates is taken and then capped at EXEMPT_TEST_FUND.
			 Test250Fund2 = AsHelper.MinOf(AsHelper.MaxOf(AsHelper.MaxOf(SkipUnskipTest250Fund,LnlpSnlpTestFund),NlpLnlpSnlpTestFund),EXEMPT_TEST_FUND);
			 }

			 }

			 // The result is stored in the caller's ETP dictionary as well as returned, whether or
			 // not the tests ran.
			 AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUND_VALAKey", Test250Fund2);
			 return Test250Fund2;

		}

	}
}
