/*
 * Works out the accumulation fund value for one illustration month of a scenario. It reads that
 * month's death benefit option from the nested input arrays, and reads the fund, guaranteed value,
 * face amount and rate figures from the scenario data. It then takes the larger of a guaranteed
 * total and a benefit-based total. The result is written into the same scenario dictionary that
 * was passed in, under AccumulationFundValueKey, so callers see the new entry whether or not they
 * use the return value. The scenario data must already hold the input arrays and every key read
 * here before the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	/// <summary>
	/// Holds no state of its own beyond the shared helper; each call works only on the dictionary
	/// it is given.
	/// </summary>
	public static class Function_ULIllustrationCalcAccumulationFund
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first initialised, then shared
		/// by every call to Execute.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Returns the scenario dictionary it was given, after adding the accumulation fund value;
		/// no new dictionary is built for the result.
		/// </summary>
		public static Dictionary<string, object> Execute(
			FendeVan.Engine.Library.IllustrationContext illusCtx,
			Dictionary<string, object> ScenarioDataCollection)
		{
			#region "Declare Variables - Numbers"
            // Fixed code values used in comparisons; the option test below relies on
            // illusLoanTypePreferredN25Pct ("05"), and the face floor relies on zero.
            double bigNum = AsHelper.ToDouble(999999999999L);
			int iMaxIter = AsHelper.ToInt(1);
			double one = AsHelper.ToDouble(1);
			double zero = AsHelper.ToDouble(0);
			int indexMin = AsHelper.ToInt(0);
			int indexKill = AsHelper.ToInt(-1);
			double recipNeg = AsHelper.ToDouble(-1d);
            string solvesNoValid = Convert.ToString("CHECKED");
			string solvesValidate = Convert.ToString("UNCHECKED");
			bool boolTrue = AsHelper.ToBool(true);
			bool boolFalse = AsHelper.ToBool(false);
            string withdrawalProviso = Convert.ToString("01"); // withdrawal
            string solvesText = Convert.ToString("00"); // coverage
            int trigSolveDefault = AsHelper.ToInt(1);
            int trigSolveNone = AsHelper.ToInt(0);
            string natureNotApplicable = Convert.ToString("NA");
			double iter = AsHelper.ToDouble(3.141592);
			int zeroIndex = AsHelper.ToInt(2);

            string execSubTypeAmount = Convert.ToString("01");
			string execSubTypeDuration = Convert.ToString("02");
			string execTypePayment = Convert.ToString("01");
			string execTypeWD = Convert.ToString("02");
			string execTypeLoan = Convert.ToString("01");
			string execSubTypeDeath = Convert.ToString("03"); //Death
			string execSubTypeDefault = Convert.ToString("01"); //Default
			string execSubTypeLapse = Convert.ToString("12"); //Monthly & Annual Processing - lapse
			string termProviso = Convert.ToString("T10");
			string termProvisoRPB = Convert.ToString("T10RPB");
			string termProviso15 = Convert.ToString("T15");
			string termProviso20 = Convert.ToString("T20");
			string termProviso30 = Convert.ToString("T30");
			string illusExecTimingMonthlyAct = Convert.ToString("01");
			string illusExecTimingDueDate = Convert.ToString("02");
			string illusExecTimingMonthlyDed = Convert.ToString("03");
			string execDurAmtWithIncrease = Convert.ToString("01");
			string execDurAmtWithLevelPaymt = Convert.ToString("03");
			string execDurAmtWholeLife = Convert.ToString("02");
			string execDurAmtWithReduction = Convert.ToString("04");
			string payGrpPaymtForm = Convert.ToString("37");
			string payGrpCurrencyCdUsd = Convert.ToString("01");
			string payGrpPaymtMethod = Convert.ToString("35");
			string payGrpMedium = Convert.ToString("20");
			string payGrpActionIndc = Convert.ToString("07");
			string durPtValueCalc = Convert.ToString("00");
			string durPtValueNCPT = Convert.ToString("01");
			string durPtValuePT = Convert.ToString("02");
			string durCndTypeDuration = Convert.ToString("01");
			string durCndTypeAge = Convert.ToString("02");
			string durValueNone = Convert.ToString("00");
			string durValueSpecAmount = Convert.ToString("11");
			string durValueSinglePrem = Convert.ToString("10");
			string durValueTarget = Convert.ToString("79");
			string illusTimingM = Convert.ToString("01");
			string illusTimingMEOY = Convert.ToString("04");
			string illusTimingSingle = Convert.ToString("71");
			string illusTimingAnniv = Convert.ToString("34");
			string execTimingStart = Convert.ToString("01");
			string execTimingDueDate = Convert.ToString("02");
			string execTimingJanStart = Convert.ToString("03");
			string execTimingAnniv = Convert.ToString("04");
			string execTimingMonthlyStart = Convert.ToString("01");
			string execTimingMonthlyAct = Convert.ToString("02");
			string execTimingSingle = Convert.ToString("34");
			string execIndMinimum = Convert.ToString("300");
			string execIndMaximum = Convert.ToString("341");
			string execIndSolved = Convert.ToString("301");
			string execIndIncremental = Convert.ToString("340");
			string execIndMaxRPUAmt = Convert.ToString("701");
			string execIndMaxRPUDur = Convert.ToString("700");
			string execIndSolvedMinExp = Convert.ToString("3401");
			string execIndSolvedMaxExp = Convert.ToString("3402");
			string execIndSolvedMinExpMimcry = Convert.ToString("3403");
			string execIndMaxLoanAmt = Convert.ToString("131");
			string execIndMaxWDAmt = Convert.ToString("137");
			string execIndFaceDelay = Convert.ToString("520");
			string execIndFundDelay = Convert.ToString("530");
			string execIndFaceIncrease = Convert.ToString("700");
			string execIndFundIncrease = Convert.ToString("701");
			string illusWDOptionDisabled = Convert.ToString("01");
			string illusWDOptionEnabled = Convert.ToString("02");
			string illusLoanTypeNone = Convert.ToString("01");
			string illusLoanTypeGuaranteed = Convert.ToString("02");
			string illusLoanTypePreferredNormal = Convert.ToString("03");
			string illusConsRevOptCons = Convert.ToString("01");
			string illusConsRevOptRev = Convert.ToString("02");
			string illusLoanTypeStandard = Convert.ToString("01");
			string illusLoanTypeGuaranteed4Pct = Convert.ToString("02");
			string illusLoanTypePreferredN5Pct = Convert.ToString("03");
			string illusLoanTypePreferredN15Pct = Convert.ToString("04");
			string illusLoanTypePreferredN25Pct = Convert.ToString("05");
			string illusLoanPreferredTypeNone = Convert.ToString("01");
			string illusLoanPreferredTypeLoan5Pct = Convert.ToString("02");
			string illusLoanPreferredTypeLoan15Pct = Convert.ToString("03");
			string illusLoanPreferredTypeLoan25Pct = Convert.ToString("04");
			string ioActCode = Convert.ToString("22");
			string durValuePlus = Convert.ToString("34");
			string durValueMinimum = Convert.ToString("75");
			string durValueTargetCalc = Convert.ToString("76");
			string durValueTargetIter = Convert.ToString("77");
			string durValueTargetError = Convert.ToString("78");
			string indValueTemp = Convert.ToString("08");
			string indValueTransient = Convert.ToString("80");
			string extTypeFace = Convert.ToString("01");
			string facTypeExternal = Convert.ToString("02");
            int thousand = AsHelper.ToInt(3);
			int one_Index = AsHelper.ToInt(1);
			int two_Index = AsHelper.ToInt(2);
			#endregion

			#region "Inputs"
			// The input arrays collection is nested inside the scenario data, so the death benefit
			// option list has to be looked up through it rather than directly.
			var inputDataArrays = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");

			// IllustrationMonthKey gives the month being processed; it must be at least 1 for the
			// index below to be non-negative.
			var fgProductMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
			// Illustration months count from 1 while the option list counts from 0, so month 1
			// reads entry 0 and month 12 reads entry 11.
			var fgProductMonthIndex = fgProductMonth - 1;

			// The empty list is only a typed starting value; it is replaced at once by the list
			// stored under DeathBenefitOptionArrayKey.
			var fgDeathBenefitOption = new List<string>(AsHelper.ToInt(0));
			fgDeathBenefitOption.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
			fgDeathBenefitOption = (List<string>)AsHelper.ItemAtIndex(inputDataArrays, "DeathBenefitOptionArrayKey");
			// The option is held as a string code, so it is converted to a string before the exact
			// comparison below.
			var fgLocalDBOption = Convert.ToString(AsHelper.ItemAtIndex(fgDeathBenefitOption, fgProductMonthIndex));

			// All amounts and rates are read as doubles for the current month; FundValueKey
			// supplies the value used as CSV in both the guaranteed total and the benefit
			// formulas.
			var fgLocalGuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
			var fgLocalCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
			var fgFundNPRRateRatio = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));
			var fgLocalFaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
			var fgLocalNPRBlendedRateUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
			var fgLocalFaceAmountTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
			var fgLocalNPRBlendedRateTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
			#endregion

			#region "local variables"
			////param1 = Guaranteed Funds combines CSV and Premium in Guaranteed Funds
			var fgLocalGuara = fgLocalCSV + fgLocalGuaranteedCSV;

			//param2 = Face Amount * NAR rateUL + Face Amount (term) * NAR rate (term) + CSV, where CSV earns interest rate (as below) if Funds remianing on deposit
			double fgLocalDBObenefit = 0d;
			// The two tests are exact opposites, so for any option value exactly one formula sets
			// the benefit.
			if (fgLocalDBOption == illusLoanTypePreferredN25Pct)
			{
				// With option code "05" the full UL face is charged at the UL rate and the whole
				// CSV is added on top. Example: face 100000 at rate 0.002, no term cover and CSV
				// 20000 give 200 + 0 + 20000 = 20200. Against a guaranteed total of 20000 + 0, the
				// result is 20200.
				fgLocalDBObenefit = (fgLocalFaceAmountUL * fgLocalNPRBlendedRateUL) + (fgLocalFaceAmountTerm * fgLocalNPRBlendedRateTerm) + fgLocalCSV;
			}
			if (fgLocalDBOption != illusLoanTypePreferredN25Pct)
			{			
				// For any other option only the face above the CSV is charged, floored at zero so
				// a CSV larger than the face adds nothing, and the CSV is scaled by the fund ratio
				// instead of added whole. Example: face 100000, CSV 20000, UL rate 0.002, fund
				// ratio 0.01 give 80000 × 0.002 + 0 + 200 = 360, so a guaranteed total of 20000
				// wins the comparison.
				fgLocalDBObenefit = (AsHelper.MaxOf(zero, fgLocalFaceAmountUL - fgLocalCSV) * fgLocalNPRBlendedRateUL) + (fgLocalFaceAmountTerm * fgLocalNPRBlendedRateTerm) + (fgLocalCSV * fgFundNPRRateRatio);
			}

			//compare param1 and param2
			var fgLocalAccumulationValue = AsHelper.MaxOf(fgLocalGuara, fgLocalDBObenefit);
			#endregion

			// send back the calculated value
			AsHelper.CollectionSetValue(ScenarioDataCollection, "AccumulationFundValueKey", fgLocalAccumulationValue);
            return ScenarioDataCollection;
		}
	}
	//end function
}
//end namespace
