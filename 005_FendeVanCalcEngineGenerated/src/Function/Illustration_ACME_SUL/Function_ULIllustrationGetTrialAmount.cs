/*
 * Works out the next trial amount for an iterative solve on an illustration, and writes the input
 * arrays that the next projection run will use. Each call receives the iteration number and a
 * solve-state dictionary. That dictionary holds the bracketing history: lower-bound and
 * higher-bound trial amounts with their results and lapse statuses, plus last-trial flags and
 * solve settings. The TargetSolveType string picks one branch. Several branches start from a seed,
 * widen the search until a higher bound exists, narrow by midpoint or by the linear-approximation
 * helper, and set ExitSolveForLoopKey when the bracket width equals the tolerance. Every call ends
 * by appending the chosen amount to the trial history, so each run's outcome must be recorded into
 * the bound arrays before the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationGetTrialAmount{
		/// <summary>
		/// Resolved once from the shared Ninject kernel when the class is first used. Every
		/// conversion, lookup, rounding and collection write in Execute goes through this instance,
		/// so IAsHelper must be bound in the kernel before the first call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Called once per solve iteration, with IterationIndex counting from 0.
		/// SolveForDataCollection is both read and written: its bound arrays and flags steer the
		/// next trial, and the trial amount, the iteration index and possibly ExitSolveForLoopKey
		/// are stored back into it. InputArraysCollection is updated in place with the schedule for
		/// the chosen trial and is also the return value; oSolveForDataCollection receives the
		/// solve state at the end.
		/// </summary>
		public static Dictionary<string,object> Execute(IllustrationContext illusCtx,Dictionary<string,object> ProductCalculationRulesMap,Dictionary<string,object> InputArraysCollection,Dictionary<string,object> OutputArraysCollection,int IterationIndex,Dictionary<string,object> SolveForDataCollection,ref Dictionary<string,object> oSolveForDataCollection){
			// Constants are rebuilt on every call. Branch selection compares TargetSolveType with
			// these strings exactly, so the value alone picks the branch: "700" and "701" select
			// the target-amount and target-fund branches whichever constant name carries them.
			double constant_MAX_AMOUNT_CONST=AsHelper.ToDouble(999999999999L);
			int constant_ONE_INTEGER=AsHelper.ToInt(1);
			double constant_ONE_CONST=AsHelper.ToDouble(1);
			double constant_ZERO_CONST=AsHelper.ToDouble(0);
			int constant_ZERO_INTEGER=AsHelper.ToInt(0);
			int constant_NEGATIVE_ONE_CONST=AsHelper.ToInt(-1);
			double constant_NEGATIVE_ONE_DOUBLE=AsHelper.ToDouble(-1d);
			string constant_INDIC_CHECKED=System.Convert.ToString("CHECKED");
			string constant_INDIC_UNCHECKED=System.Convert.ToString("UNCHECKED");
			bool constant_BOOLEAN_TRUE=AsHelper.ToBool(true);
			bool constant_BOOLEAN_FALSE=AsHelper.ToBool(false);
			string constant_LAPSE_STATUS_CODE_INFORCE=System.Convert.ToString("01");
			string constant_LAPSE_STATUS_CODE_LAPSED=System.Convert.ToString("00");
			int constant_LAPSE_STATUS_INFORCE=AsHelper.ToInt(1);
			int constant_LAPSE_STATUS_LAPSED=AsHelper.ToInt(0);
			string constant_INDIC_NA=System.Convert.ToString("NA");
			double constant_MATH_PI_CONST=AsHelper.ToDouble(3.141592);
			int constant_DOUBLE_CONST=AsHelper.ToInt(2);
			string constant_OPTS_OPT_INTERNATIONAL=System.Convert.ToString("01");
			string constant_OPTS_OPT_DOMESTIC=System.Convert.ToString("02");
			string constant_TAX_ST_IRC7702=System.Convert.ToString("01");
			string constant_TAX_ST_IRC7702A=System.Convert.ToString("02");
			string constant_CLIENT_TYPE_NON_SMOKER=System.Convert.ToString("01");
			string constant_CLIENT_TYPE_HNS=System.Convert.ToString("03");
			string constant_MODE_ANNUAL=System.Convert.ToString("01");
			string constant_MODE_MONTHLY=System.Convert.ToString("12");
			string constant_MORT_TBL_IFS_2017_TERM_10=System.Convert.ToString("T10");
			string constant_MORT_TBL_IFS_2017_TERM_10_RPB=System.Convert.ToString("T10RPB");
			string constant_MORT_TBL_IFS_2017_TERM_15=System.Convert.ToString("T15");
			string constant_MORT_TBL_IFS_2017_TERM_20=System.Convert.ToString("T20");
			string constant_MORT_TBL_IFS_2017_TERM_30=System.Convert.ToString("T30");
			string constant_MORT_TBL_APPLY_TYPE_CORR=System.Convert.ToString("01");
			string constant_MORT_TBL_APPLY_TYPE_DIFF=System.Convert.ToString("02");
			string constant_MORT_TBL_APPLY_TYPE_REG=System.Convert.ToString("03");
			string constant_MORT_TBL_BASIS_VBT15_FI_ANB=System.Convert.ToString("01");
			string constant_MORT_TBL_BASIS_2017_CSO_ANB=System.Convert.ToString("03");
			string constant_MORT_TBL_BASIS_2001_CSO_ANB=System.Convert.ToString("02");
			string constant_MORT_TBL_BASIS_2001_CET_ANB=System.Convert.ToString("04");
			string constant_MORT_TBL_BASIS_1980_CET_ANB=System.Convert.ToString("37");
			string constant_CURRENCY_US_DOLLAR=System.Convert.ToString("01");
			string constant_CURRENCY_NEW_ZEALAND_DOLLAR=System.Convert.ToString("35");
			string constant_COUNTRY_UNITED_STATES=System.Convert.ToString("20");
			string constant_STATE_WYOMING=System.Convert.ToString("07");
			string constant_UNDERWRITING_CLASS_TBD=System.Convert.ToString("00");
			string constant_UW_CLASS_MODIFIER_UNDERWRITING_CLASS_MODIFIER_TYPE_UW_CLASS=System.Convert.ToString("01");
			string constant_UW_CLASS_MODIFIER_UNDERWRITING_CLASS_MODIFIER_TYPE_MORT_TBL_BASIS=System.Convert.ToString("02");
			string constant_UW_CLASS_MODIFIER_LEVEL_POLICY=System.Convert.ToString("01");
			string constant_UW_CLASS_MODIFIER_LEVEL_COVERAGE=System.Convert.ToString("02");
			string constant_UW_CLASS_MODIFIER_CODE_UNDERWRITING=System.Convert.ToString("00");
			string constant_UW_CLASS_MODIFIER_CODE_STRATIFICATION=System.Convert.ToString("11");
			string constant_UW_CLASS_MODIFIER_CODE_UNITY_DEPT_FLAT_EXTRA_CLASS_CHANGE=System.Convert.ToString("10");
			string constant_UW_CLASS_MODIFIER_CODE_ASSOC_NON_OTC_CLSS_MOD_FOR_UW_CLASS_CODE=System.Convert.ToString("79");
			string constant_BT_ALLOC_RULE_DEDICATED_MAX=System.Convert.ToString("01");
			string constant_BT_ALLOC_RULE_SEQUENTIAL=System.Convert.ToString("04");
			string constant_PIT_SOLVE_TYPE_TARGET_PREMIUM=System.Convert.ToString("71");
			string constant_PIT_SOLVE_TYPE_LICIPE=System.Convert.ToString("34");
			string constant_MODAL_FACTOR_NO_MF=System.Convert.ToString("01");
			string constant_MODAL_FACTOR_MF_MONTHLY_IOT_ANNUAL_MOP=System.Convert.ToString("02");
			string constant_MODAL_FACTOR_MF_MONTHLY_IOT_QUARTERLY_MOP=System.Convert.ToString("03");
			string constant_MODAL_FACTOR_MF_MONTHLY_IOT_SEMI_ANNUAL_MOP=System.Convert.ToString("04");
			string constant_CHARGE_PREMIUM_TAX_SERVICE_UPDATE_TYPE_INSUFF_PREM_FOR_IRC_7702=System.Convert.ToString("01");
			string constant_CHARGE_PREMIUM_TAX_SERVICE_UPDATE_TYPE_PREM_TAX=System.Convert.ToString("02");
			string constant_OTC_CODE_OTC_CODE_SEGMENT=System.Convert.ToString("34");
			string constant_IND_TYPE_MONETARY_AMOUNT=System.Convert.ToString("300");
			string constant_IND_TYPE_LICIPE=System.Convert.ToString("341");
			string constant_IND_TYPE_MONETARY_AMOUNT_PAYOUT=System.Convert.ToString("301");
			string constant_IND_TYPE_PAYMENT_AMOUNT_LICIPE=System.Convert.ToString("340");
			string constant_IND_TYPE_TARGET_FUND_AMOUNT=System.Convert.ToString("701");
			string constant_IND_TYPE_TARGET_AMOUNT=System.Convert.ToString("700");
			string constant_IND_TYPE_AMOUNT_AS_CALCULATED_FOR_IRC7702=System.Convert.ToString("3401");
			string constant_IND_TYPE_CONTINUING_PREMIUM_FOR_RPU=System.Convert.ToString("3402");
			string constant_IND_TYPE_CONTINUING_PREMIUM_FOR_EPU=System.Convert.ToString("3403");
			string constant_IND_TYPE_TARGET_TO_DATE_FACE_AMT=System.Convert.ToString("131");
			string constant_IND_TYPE_MINIMUM_PAYMENT=System.Convert.ToString("137");
			string constant_IND_TYPE_TARGET_SEGMENT_PREMIUM_AMT=System.Convert.ToString("520");
			string constant_IND_TYPE_TARGET_SEGMENT_MINIMUM_EPU_AMT=System.Convert.ToString("530");
			string constant_IND_TYPE_WAIVER_OF_MONTHLY_DEDUCTIONS_TRIGGER_AMOUNT=System.Convert.ToString("700");
			string constant_IND_TYPE_MONETARY_AMOUNT_WAIVER_OF_EPU_TRIGGER_AMOUNT=System.Convert.ToString("701");
			string constant_INTEREST_RULES_RATE_BASIS_GENERAL_ACCT_FIXED_RATE=System.Convert.ToString("01");
			string constant_INTEREST_RULES_RATE_BASIS_MIRROR_EX_EARNED_ON_LOANS=System.Convert.ToString("02");
			string constant_INTEREST_RULES_TAX_BASIS_LIFE_INSURANCE_CASH_VALUES=System.Convert.ToString("01");
			string constant_INTEREST_RULES_TAX_BASIS_INVESTMENT_GUIDELINE=System.Convert.ToString("02");
			string constant_INTEREST_RULES_TAX_BASIS_OTHER=System.Convert.ToString("03");
			string constant_ERIPS_ERIPS_CODE_ERIPS5=System.Convert.ToString("01");
			string constant_ERIPS_ERIPS_CODE_ERIPS7=System.Convert.ToString("02");
			string constant_SURR_CHG_SCALE_ID_BASE_PRODUCT_SURR_CHARGE_RATE=System.Convert.ToString("01");
			string constant_SURR_CHG_SCALE_ID_BASE_PRODUCT_SURR_CHARGE_RATE_TOTAL=System.Convert.ToString("02");
			string constant_SURR_CHG_SCALE_ID_BASE_PRODUCT_SURR_CHARGE_RATE_3=System.Convert.ToString("03");
			string constant_SURR_CHG_SCALE_ID_BASE_PRODUCT_SURR_CHARGE_RATE_4=System.Convert.ToString("04");
			string constant_SURR_CHG_SCALE_ID_BASE_PRODUCT_SURR_CHARGE_RATE_5=System.Convert.ToString("05");
			string constant_ENDOWMENT_OPTION_CONTRACT_TERM=System.Convert.ToString("01");
			string constant_ENDOWMENT_OPTION_AGE_OF_INSURED=System.Convert.ToString("02");
			string constant_ENDOWMENT_OPTION_ANNUAL_DEPOSIT_10=System.Convert.ToString("03");
			string constant_ENDOWMENT_OPTION_ANNUAL_DEPOSIT_7=System.Convert.ToString("04");
			string constant_INDIC_47=System.Convert.ToString("22");
			string constant_INDIC_1025=System.Convert.ToString("34");
			string constant_INDIC_1596=System.Convert.ToString("75");
			string constant_INDIC_1590=System.Convert.ToString("76");
			string constant_INDIC_453=System.Convert.ToString("77");
			string constant_INDIC_1592=System.Convert.ToString("78");
			string constant_INDIC_118=System.Convert.ToString("08");
			string constant_INDIC_1601=System.Convert.ToString("80");
			string constant_TARGET_SOLVE_TYPE_MAINTAIN_TARGET_FOR_NUM_YEARS=System.Convert.ToString("01");
			string constant_TARGET_SOLVE_TYPE_MAINTAIN_TARGET_FOR_LIFE=System.Convert.ToString("02");
			int constant_INTEGER_POSITIVE_THREE=AsHelper.ToInt(3);
			int constant_INTEGER_POSITIVE_ONE=AsHelper.ToInt(1);
			int constant_INTEGER_POSITIVE_TWO=AsHelper.ToInt(2);
			// Stays 0 when TargetSolveType matches no branch, or when a branch's conditions never
			// assign it; that 0 is still appended to the trial history at the end.
			double trialAmount=constant_ZERO_CONST;
			// YearsToTarget feeds the in-force multipliers in the "131"/"137" and "341" branches,
			// while TargetSolveSubType only changes behaviour in the "340" branch.
			int YearsToTarget=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"YearsToTargetKey"));
			string TargetSolveType=System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,@"TargetSolveTypeKey"));
			string TargetSolveSubType=System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,@"TargetSolveSubTypeKey"));
			// QualaTrolerance is the closing width of the bracket. Branches nudge a trial that
			// lands on a bound by this amount, and they stop when the higher bound minus the lower
			// bound equals it; because that test uses ==, it only fires on an exact match, e.g.
			// lower 1,500, higher 1,501 and tolerance 1.
			double QualaTrolerance=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,@"QualaTroleranceKey"));
			// The empty list built here is discarded and replaced by the stored list under
			// LowerBoundTrialAmountArrayKey. Its Count is read at once, so this key must hold a
			// list on every call, including iteration 0. The same build-then-replace pattern
			// repeats for every array read below.
			List<double?> LowerBoundTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
			LowerBoundTrialAmountArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
			LowerBoundTrialAmountArray=(List<double?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"LowerBoundTrialAmountArrayKey")));
			// Results pair by index with LowerBoundTrialAmountArray: element Counter-1 belongs to
			// the newest lower-bound trial and Counter-2 to the one before it.
			List<double?> LowerBoundTrialResultArray = new List<double?>(AsHelper.ToInt(0));
			LowerBoundTrialResultArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
			LowerBoundTrialResultArray=(List<double?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"LowerBoundTrialResultArrayKey")));
			// The counters are taken once at entry and serve as the newest index plus one. Reading
			// Counter-1 with a counter of 0 asks for index -1, so any path that reads the latest
			// bound needs at least one trial already recorded on that side.
			int LowerBoundTrialAmountCounter=LowerBoundTrialAmountArray.Count;
			List<double?> HigherBoundTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
			HigherBoundTrialAmountArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
			HigherBoundTrialAmountArray=(List<double?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"HigherBoundTrialAmountArrayKey")));
			List<double?> HigherBoundTrialResultArray = new List<double?>(AsHelper.ToInt(0));
			HigherBoundTrialResultArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
			HigherBoundTrialResultArray=(List<double?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"HigherBoundTrialResultArrayKey")));
			// HigherBoundTrialAmountCounter tells the branches which phase the solve is in. A
			// value of 0 means no higher-bound trial exists and the search is still widening, 1
			// means a bracket with a single upper point, and more than 1 allows a two-point
			// approximation on the upper side.
			int HigherBoundTrialAmountCounter=HigherBoundTrialAmountArray.Count;
			// Branch for TargetSolveType "131" or "137". A deposit amount is widened from zero and
			// then narrowed, and the trial is spread over ScheduledDepositsSolveIndicatorArray at
			// the end of the branch.
			if((TargetSolveType==constant_IND_TYPE_TARGET_TO_DATE_FACE_AMT||TargetSolveType==constant_IND_TYPE_MINIMUM_PAYMENT)){
				// Iteration 0 tries a zero deposit, giving the first point for the bracket.
				if((IterationIndex==0)){
					trialAmount=constant_ZERO_CONST;
				}
				if((IterationIndex==1)){
					// Iteration 1 seeds from twice the full-year policy cost of the solve start
					// year; the year is 1-based, hence the -1. Example: a cost of 1,200 gives
					// 2,400 for annual deposits and 2 x 100 = 200 for monthly ones. A modality
					// other than "01" or "12" leaves the trial at 0.
					int SolvePeriodStartYear=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolvePeriodStartYearKey"));
					List<double?> YearlyNumYrsFullYearPolicyCostArray = new List<double?>(AsHelper.ToInt(0));
					YearlyNumYrsFullYearPolicyCostArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
					YearlyNumYrsFullYearPolicyCostArray=(List<double?>)((AsHelper.ItemAtIndex(OutputArraysCollection,@"YearlyNumYrsFullYearPolicyCostArrayKey")));
					double YearlyNumYrsFullYearPolicyCost=AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyNumYrsFullYearPolicyCostArray,SolvePeriodStartYear-1));
					string DepositModality=System.Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection,@"DepositModalityKey"));
					if((DepositModality==constant_MODE_ANNUAL)){
						trialAmount=AsHelper.ToDouble(AsHelper.Round(2d*YearlyNumYrsFullYearPolicyCost,0));
					}
					if((DepositModality==constant_MODE_MONTHLY)){
						double MonthlyNumYrsFullYearPolicyCost=YearlyNumYrsFullYearPolicyCost/12d;
						trialAmount=AsHelper.ToDouble(AsHelper.Round(2d*MonthlyNumYrsFullYearPolicyCost,0));
					}
				}
				if((IterationIndex>1)){
					bool LastTrialIsLowBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsLowBoundKey"));
					bool LastTrialIsHighBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsHighBoundKey"));
					// From iteration 2 onward every path needs the latest lower bound, so at least
					// one lower-bound trial must be recorded by now. The higher bound stays 0
					// until one exists.
					double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
					double HigherBoundTrialAmount=constant_ZERO_CONST;
					if((HigherBoundTrialAmountCounter>0)){
						HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
					}
					List<int?> LowerBoundLapseStatusArray = new List<int?>(AsHelper.ToInt(0));
					LowerBoundLapseStatusArray.AddRange(Enumerable.Repeat(default(int?),AsHelper.ToInt(0)));
					LowerBoundLapseStatusArray=(List<int?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"LowerBoundLapseStatusArrayKey")));
					// Lapse status of the newest lower-bound trial, compared with 1 for in force
					// and 0 for lapsed. While no higher bound exists it decides how the next point
					// is picked, and once two higher bounds exist it decides which pair of points
					// feeds the approximation.
					int LastLowerBoundLapseStatus=AsHelper.ToInt(AsHelper.ItemAtIndex(LowerBoundLapseStatusArray,LowerBoundTrialAmountCounter-1));
					// Defaults to true, so the approximation runs unless a path below turns it off
					// and sets trialAmount itself. The From/To pair holds the two points handed to
					// the helper.
					bool CalculateTrialAmountUsingLinearApproximation=constant_BOOLEAN_TRUE;
					double FromTrialAmount=constant_ZERO_CONST;
					double FromTrialResult=constant_ZERO_CONST;
					double ToTrialAmount=constant_ZERO_CONST;
					double ToTrialResult=constant_ZERO_CONST;
					if((HigherBoundTrialAmountCounter==0)){
						// Still unbracketed and the latest lower trial lapsed: extrapolate from
						// the last two lower-bound points, which needs at least two lower-bound
						// trials. If both gave the same result the line through them is flat, so
						// the amount is multiplied by ten instead, e.g. 2,400 becomes 24,000.
						if((LastLowerBoundLapseStatus==constant_LAPSE_STATUS_LAPSED)){
							FromTrialAmount=LowerBoundTrialAmount;
							FromTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialResultArray,LowerBoundTrialAmountCounter-1));
							ToTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-2));
							ToTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialResultArray,LowerBoundTrialAmountCounter-2));
							if((FromTrialResult==ToTrialResult)){
								CalculateTrialAmountUsingLinearApproximation=constant_BOOLEAN_FALSE;
								trialAmount=LowerBoundTrialAmount*10d;
							}
						}
						// Still unbracketed but the latest lower trial stayed in force: scale it
						// by (YearsToTarget + 1) / LastIllustratedYear. Example: lower bound
						// 1,000, YearsToTarget 20 and last illustrated year 10 give a multiplier
						// of 2.1 and a trial of 2,100.
						if((LastLowerBoundLapseStatus==constant_LAPSE_STATUS_INFORCE)){
							CalculateTrialAmountUsingLinearApproximation=constant_BOOLEAN_FALSE;
							int LastIllustratedYr=AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection,@"LastIllustratedYearKey"));
							double LastIllustratedYrDouble=AsHelper.ToDecimal(LastIllustratedYr);
							double YearsToTargetDouble=AsHelper.ToDecimal(YearsToTarget);
							double InForceMultiplier=(YearsToTargetDouble+1d)/LastIllustratedYrDouble;
							trialAmount=AsHelper.ToDouble(AsHelper.Round(LowerBoundTrialAmount*InForceMultiplier,0));
						}
					}
					// With exactly one higher bound the next trial is the rounded midpoint, e.g.
					// bounds 1,000 and 3,000 give 2,000.
					if((HigherBoundTrialAmountCounter==1)){
						CalculateTrialAmountUsingLinearApproximation=constant_BOOLEAN_FALSE;
						trialAmount=AsHelper.ToDouble(AsHelper.Round(0.5*(LowerBoundTrialAmount+HigherBoundTrialAmount),0));
					}
					// With two or more higher bounds the last two higher-bound results are
					// compared first. If they differ, an in-force latest lower trial uses the last
					// two higher-bound points, and a lapsed one uses the latest lower point and
					// the latest higher point. If the chosen results are equal the line is flat
					// and the midpoint is used instead.
					if((HigherBoundTrialAmountCounter>1)){
						HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
						FromTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-1));
						ToTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-2));
						if((FromTrialResult!=ToTrialResult)&&(LastLowerBoundLapseStatus==constant_LAPSE_STATUS_INFORCE)){
							FromTrialAmount=HigherBoundTrialAmount;
							ToTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-2));
						}
						if((FromTrialResult!=ToTrialResult)&&(LastLowerBoundLapseStatus==constant_LAPSE_STATUS_LAPSED)){
							FromTrialAmount=LowerBoundTrialAmount;
							FromTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialResultArray,LowerBoundTrialAmountCounter-1));
							ToTrialAmount=HigherBoundTrialAmount;
							ToTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-1));
						}
						if((FromTrialResult==ToTrialResult)){
							CalculateTrialAmountUsingLinearApproximation=constant_BOOLEAN_FALSE;
							trialAmount=AsHelper.ToDouble(AsHelper.Round(0.5*(LowerBoundTrialAmount+HigherBoundTrialAmount),0));
						}
					}
					// Passes 0 as the target result together with the chosen From and To points;
					// the helper's answer is rounded to zero decimals before the range guards
					// below.
					if((CalculateTrialAmountUsingLinearApproximation==constant_BOOLEAN_TRUE)){
						trialAmount=Function_GetTrialAmountByLinearApproximation.Execute(illusCtx,constant_ZERO_CONST,FromTrialAmount,FromTrialResult,ToTrialAmount,ToTrialResult);
						trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount,0));
					}
					// Before a higher bound exists the trial must move above the latest lower
					// bound, so a trial at or below it is reflected past that bound. Example:
					// lower 1,000, trial 900 and tolerance 1 give 2,000 - 900 + 1 = 1,101.
					if((HigherBoundTrialAmountCounter==0)){
						if((trialAmount<=LowerBoundTrialAmount)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round(LowerBoundTrialAmount*2d-trialAmount+QualaTrolerance,0));
						}
					}
					// With a bracket, a trial sitting on either bound is nudged inward by the
					// tolerance, and anything still outside [lower, higher] falls back to the
					// midpoint. Example: lower 1,000, higher 1,200, tolerance 1 and a trial of
					// 1,200 become 1,199.
					if((HigherBoundTrialAmountCounter>0)){
						if((trialAmount==LowerBoundTrialAmount)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount+QualaTrolerance,0));
						}
						if((trialAmount==HigherBoundTrialAmount)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount-QualaTrolerance,0));
						}
						if((trialAmount<LowerBoundTrialAmount||trialAmount>HigherBoundTrialAmount)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
						}
						// When the bracket has shrunk to exactly the tolerance, the solve stops on
						// the higher bound, overriding any trial chosen above. ExitSolveForLoopKey
						// tells the caller to leave the loop.
						double deltaAmount=HigherBoundTrialAmount-LowerBoundTrialAmount;
						if((deltaAmount==QualaTrolerance)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round(HigherBoundTrialAmount,0));
							AsHelper.CollectionSetValue(SolveForDataCollection,@"ExitSolveForLoopKey",constant_BOOLEAN_TRUE);
						}
					}
					// Caps the trial at 999,999,999. In this branch the cap applies only from
					// iteration 2, so the seeds from iterations 0 and 1 pass through unchanged.
					double trialAmountMaxCap=9.99999999E+008;
					if((trialAmount>=trialAmountMaxCap)){
						trialAmount=trialAmountMaxCap;
					}
				}
				// Builds the deposit schedule by multiplying each element of
				// ScheduledDepositsSolveIndicatorArray by the trial, so a 1 marks a period that
				// gets the trial amount and a 0 one that gets nothing. The result is sized from
				// the indicator list through GetMinLength and Resize. Because the nullable product
				// is cast to double, every indicator entry read must be non-null, or the cast
				// throws.
				List<double?> ScheduledDepositsSolveIndicatorArray = new List<double?>(AsHelper.ToInt(0));
				ScheduledDepositsSolveIndicatorArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
				ScheduledDepositsSolveIndicatorArray=(List<double?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"ScheduledDepositsSolveIndicatorArrayKey")));
				List<double?> ScheduledDepositsAmountForSolveArray = new List<double?>();
				AsHelper.Resize<double?>(ref ScheduledDepositsAmountForSolveArray, AsHelper.GetMinLength(ScheduledDepositsSolveIndicatorArray));
				for(int i=0;(i<ScheduledDepositsAmountForSolveArray.Count);i++){
					ScheduledDepositsAmountForSolveArray[i]=(double)((ScheduledDepositsSolveIndicatorArray[i]) * trialAmount);
				}
				// Overwrites ScheduledDepositsAmountForSolveArrayKey in the caller's
				// InputArraysCollection, which is how the next projection run sees the new trial.
				AsHelper.CollectionSetValue(InputArraysCollection,@"ScheduledDepositsAmountForSolveArrayKey",ScheduledDepositsAmountForSolveArray);
			}
			// Branch for TargetSolveType "301". The seed is 1, iteration 1 grows from the policy
			// cost or from the lower bound, and the search then doubles, bisects or approximates.
			// At convergence this branch keeps the lower bound rather than the higher one.
			if((TargetSolveType==constant_IND_TYPE_MONETARY_AMOUNT_PAYOUT)){
				if((IterationIndex==0)){
					trialAmount=constant_ONE_CONST;
				}
				// Iteration 1 reads the latest lower bound, so iteration 0's trial of 1 must have
				// been recorded on the lower side. If the start-year cost does not exceed that
				// bound, the trial is 100 times the bound, e.g. 1 becomes 100. Otherwise it is
				// twice the annual cost, or twice one twelfth of it, matching the deposit
				// modality.
				if((IterationIndex==1)){
					int SolvePeriodStartYear=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolvePeriodStartYearKey"));
					List<double?> YearlyNumYrsFullYearPolicyCostArray = new List<double?>(AsHelper.ToInt(0));
					YearlyNumYrsFullYearPolicyCostArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
					YearlyNumYrsFullYearPolicyCostArray=(List<double?>)((AsHelper.ItemAtIndex(OutputArraysCollection,@"YearlyNumYrsFullYearPolicyCostArrayKey")));
					double YearlyNumYrsFullYearPolicyCost=AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyNumYrsFullYearPolicyCostArray,SolvePeriodStartYear-1));
					double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
					if((YearlyNumYrsFullYearPolicyCost<=LowerBoundTrialAmount)){
						trialAmount=100d*LowerBoundTrialAmount;
					}
					if((YearlyNumYrsFullYearPolicyCost>LowerBoundTrialAmount)){
						string DepositModality=System.Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection,@"DepositModalityKey"));
						if((DepositModality==constant_MODE_ANNUAL)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round(2d*YearlyNumYrsFullYearPolicyCost,0));
						}
						if((DepositModality==constant_MODE_MONTHLY)){
							double MonthlyNumYrsFullYearPolicyCost=YearlyNumYrsFullYearPolicyCost/12d;
							trialAmount=AsHelper.ToDouble(AsHelper.Round(2d*MonthlyNumYrsFullYearPolicyCost,0));
						}
					}
				}
				// Until a higher bound exists, the latest lower bound is doubled, e.g. 100, 200,
				// 400; with one higher bound the midpoint is tried.
				if((IterationIndex>1)){
					if((HigherBoundTrialAmountCounter==0)){
						double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
						trialAmount=AsHelper.ToDouble(AsHelper.Round(2d*LowerBoundTrialAmount,0));
					}
					if((HigherBoundTrialAmountCounter==1)){
						double HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
						double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
						trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
					}
					// With two or more higher bounds, a low last trial gives the midpoint. A high
					// last trial feeds the last two higher-bound points to the approximation when
					// their results differ, and otherwise uses the midpoint. Here an out-of-range
					// answer is reset to the midpoint before the on-bound nudges, the reverse of
					// the order in the "131"/"137" branch.
					if((HigherBoundTrialAmountCounter>1)){
						double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
						double HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
						bool LastTrialIsLowBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsLowBoundKey"));
						bool LastTrialIsHighBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsHighBoundKey"));
						if((LastTrialIsLowBound==constant_BOOLEAN_TRUE)){
							HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
							trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
						}
						if((LastTrialIsHighBound==constant_BOOLEAN_TRUE)){
							double HigherBoundTrialAmountUpdated=HigherBoundTrialAmount;
							double HigherBoundTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-1));
							double ToTrialAmountPrior=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-2));
							double ToTrialResultPrior=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-2));
							if((HigherBoundTrialResult==ToTrialResultPrior)){
								trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
							}
							if((HigherBoundTrialResult!=ToTrialResultPrior)){
								trialAmount=Function_GetTrialAmountByLinearApproximation.Execute(illusCtx,constant_ZERO_CONST,HigherBoundTrialAmountUpdated,HigherBoundTrialResult,ToTrialAmountPrior,ToTrialResultPrior);
								trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount,0));
								if((trialAmount<LowerBoundTrialAmount||trialAmount>HigherBoundTrialAmount)){
									trialAmount=AsHelper.ToDouble(AsHelper.Round(0.5*(LowerBoundTrialAmount+HigherBoundTrialAmount),0));
								}
								if((trialAmount==LowerBoundTrialAmount)){
									trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount+QualaTrolerance,0));
								}
								if((trialAmount==HigherBoundTrialAmount)){
									trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount-QualaTrolerance,0));
								}
							}
						}
					}
					// Convergence test for every bracketed case of this branch: a width of exactly
					// the tolerance ends the solve on the lower bound.
					if((HigherBoundTrialAmountCounter>=1)){
						double HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
						double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
						double deltaAmount=HigherBoundTrialAmount-LowerBoundTrialAmount;
						if((deltaAmount==QualaTrolerance)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round(LowerBoundTrialAmount,0));
							AsHelper.CollectionSetValue(SolveForDataCollection,@"ExitSolveForLoopKey",constant_BOOLEAN_TRUE);
						}
					}
				}
				// The cap sits outside the iteration tests here, so it also applies to the
				// iteration 0 and 1 seeds.
				double trialAmountMaxCap=9.99999999E+008;
				if((trialAmount>=trialAmountMaxCap)){
					trialAmount=trialAmountMaxCap;
				}
				// Same schedule build as in the "131"/"137" branch: each indicator times the trial
				// goes into ScheduledDepositsAmountForSolveArrayKey.
				List<double?> ScheduledDepositsSolveIndicatorArray = new List<double?>(AsHelper.ToInt(0));
				ScheduledDepositsSolveIndicatorArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
				ScheduledDepositsSolveIndicatorArray=(List<double?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"ScheduledDepositsSolveIndicatorArrayKey")));
				List<double?> ScheduledDepositsAmountForSolveArray = new List<double?>();
				AsHelper.Resize<double?>(ref ScheduledDepositsAmountForSolveArray, AsHelper.GetMinLength(ScheduledDepositsSolveIndicatorArray));
				for(int i=0;(i<ScheduledDepositsAmountForSolveArray.Count);i++){
					ScheduledDepositsAmountForSolveArray[i]=(double)((ScheduledDepositsSolveIndicatorArray[i]) * trialAmount);
				}
				AsHelper.CollectionSetValue(InputArraysCollection,@"ScheduledDepositsAmountForSolveArrayKey",ScheduledDepositsAmountForSolveArray);
			}
			// Branch for TargetSolveType "341". A deposit is solved upward from a minimum-deposit
			// seed, and for a solve starting in year 1 a bracketed trial is lifted to at least the
			// first minimum deposit for the modality.
			if((TargetSolveType==constant_IND_TYPE_LICIPE)){
				if((IterationIndex==0)){
					trialAmount=constant_ZERO_CONST;
				}
				if((IterationIndex==1)){
					// Iteration 1 seed. A solve starting in year 1 takes its minimums from the
					// first solve minimum-deposit outputs and deducts the first lump sum. A later
					// start uses the start-year policy cost, with one twelfth of it as the monthly
					// minimum and no lump sum deducted.
					int SolvePeriodStartYear=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolvePeriodStartYearKey"));
					double YearlyMinDeposit=constant_ZERO_CONST;
					double MonthlyMinDeposit=constant_ZERO_CONST;
					double LumpSumDepositAmount=constant_ZERO_CONST;
					if((SolvePeriodStartYear==1)){
						List<double?> SolveYearlyMinDepositsArray = new List<double?>(AsHelper.ToInt(0));
						SolveYearlyMinDepositsArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
						SolveYearlyMinDepositsArray=(List<double?>)((AsHelper.ItemAtIndex(OutputArraysCollection,@"SolveYearlyMinDepositsArrayKey")));
						YearlyMinDeposit=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveYearlyMinDepositsArray,constant_ZERO_INTEGER));
						List<double?> SolveMonthlyMinDepositsArray = new List<double?>(AsHelper.ToInt(0));
						SolveMonthlyMinDepositsArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
						SolveMonthlyMinDepositsArray=(List<double?>)((AsHelper.ItemAtIndex(OutputArraysCollection,@"SolveMonthlyMinDepositsArrayKey")));
						MonthlyMinDeposit=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveMonthlyMinDepositsArray,constant_ZERO_INTEGER));
						List<double?> LumpSumDepositAmountArray = new List<double?>(AsHelper.ToInt(0));
						LumpSumDepositAmountArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
						LumpSumDepositAmountArray=(List<double?>)((AsHelper.ItemAtIndex(InputArraysCollection,@"LumpSumDepositAmountArrayKey")));
						LumpSumDepositAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LumpSumDepositAmountArray,constant_ZERO_INTEGER));
					}
					if((SolvePeriodStartYear>1)){
						List<double?> YearlyNumYrsFullYearPolicyCostArray = new List<double?>(AsHelper.ToInt(0));
						YearlyNumYrsFullYearPolicyCostArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
						YearlyNumYrsFullYearPolicyCostArray=(List<double?>)((AsHelper.ItemAtIndex(OutputArraysCollection,@"YearlyNumYrsFullYearPolicyCostArrayKey")));
						YearlyMinDeposit=AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyNumYrsFullYearPolicyCostArray,SolvePeriodStartYear-1));
						MonthlyMinDeposit=YearlyMinDeposit/12d;
					}
					string DepositModality=System.Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection,@"DepositModalityKey"));
					// The seed is the minimum less the lump sum, and at least 1. If rounding took
					// it below the exact need it is raised by 1: a need of 1,000.40 rounds to
					// 1,000 and becomes 1,001, while 999.60 rounds to 1,000 and stays. A lump sum
					// at least as large as the minimum gives a seed of 1.
					if((DepositModality==constant_MODE_ANNUAL)){
						trialAmount=AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(constant_ONE_CONST,YearlyMinDeposit-LumpSumDepositAmount),0));
						if((trialAmount<YearlyMinDeposit-LumpSumDepositAmount)){
							trialAmount++;
						}
					}
					// Monthly version: one twelfth of the lump sum is deducted from the monthly
					// minimum, e.g. a minimum of 150 and a lump sum of 1,200 give max(1, 50) = 50.
					if((DepositModality==constant_MODE_MONTHLY)){
						trialAmount=AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(constant_ONE_CONST,MonthlyMinDeposit-LumpSumDepositAmount/12d),0));
						if((trialAmount<MonthlyMinDeposit-LumpSumDepositAmount/12d)){
							trialAmount++;
						}
					}
				}
				if((IterationIndex>1)){
					// While unbracketed, the lower bound is scaled by (YearsToTarget + 1) /
					// LapseYear, but by no less than 2. Example: lower 300, YearsToTarget 29 and
					// lapse year 10 give 3 and 900, while a lapse year of 20 gives 1.5, raised to
					// 2, and 600. A lower bound of 0 scales to 0 and is bumped to 1 so the trial
					// still moves.
					if((HigherBoundTrialAmountCounter==0)){
						double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
						int LapseYear=AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection,@"LapseYearKey"));
						double LapseYearDouble=AsHelper.ToDecimal(LapseYear);
						double YearsToTargetDouble=AsHelper.ToDecimal(YearsToTarget);
						double InForceMultiplier=AsHelper.MaxOf(2d,(YearsToTargetDouble+constant_ONE_CONST)/LapseYearDouble);
						trialAmount=AsHelper.ToDouble(AsHelper.Round(LowerBoundTrialAmount*InForceMultiplier,0));
						if((trialAmount==LowerBoundTrialAmount)){
							trialAmount++;
						}
					}
					// With one higher bound the rounded midpoint of the bracket is tried.
					if((HigherBoundTrialAmountCounter==1)){
						double HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
						double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
						trialAmount=AsHelper.ToDouble(AsHelper.Round(0.5*(LowerBoundTrialAmount+HigherBoundTrialAmount),0));
					}
					// With two or more higher bounds, a low last trial bisects the bracket. A high
					// last trial feeds the last two higher-bound points to the approximation when
					// their results differ, and otherwise uses the midpoint. The range guards come
					// afterwards in the block for all bracketed iterations.
					if((HigherBoundTrialAmountCounter>1)){
						bool LastTrialIsLowBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsLowBoundKey"));
						bool LastTrialIsHighBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsHighBoundKey"));
						if((LastTrialIsLowBound==constant_BOOLEAN_TRUE)){
							double HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
							double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
							trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)/2d,0));
							int LastIllustratedYr=AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection,@"LastIllustratedYearKey"));
						}
						if((LastTrialIsHighBound==constant_BOOLEAN_TRUE)){
							double HigherBoundTrialAmountUpdated=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
							double HigherBoundTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-1));
							double ToTrialAmountPrior=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-2));
							double ToTrialResultPrior=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-2));
							if((HigherBoundTrialResult==ToTrialResultPrior)){
								double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
								trialAmount=AsHelper.ToDouble(AsHelper.Round(0.5*(LowerBoundTrialAmount+HigherBoundTrialAmountUpdated),0));
							}
							if((HigherBoundTrialResult!=ToTrialResultPrior)){
								trialAmount=Function_GetTrialAmountByLinearApproximation.Execute(illusCtx,constant_ZERO_CONST,HigherBoundTrialAmountUpdated,HigherBoundTrialResult,ToTrialAmountPrior,ToTrialResultPrior);
								trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount,0));
							}
						}
					}
					// Guards for any bracketed iteration. In start year 1 the trial is first
					// lifted to the first minimum deposit for the modality. It is then reset to
					// the midpoint if outside the bracket, nudged off either bound by the
					// tolerance, and replaced by the higher bound with the exit flag when the
					// width equals the tolerance.
					if((HigherBoundTrialAmountCounter>=1)){
						int SolvePeriodStartYear=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolvePeriodStartYearKey"));
						if((SolvePeriodStartYear==1)){
							double MinDeposit=constant_ZERO_CONST;
							string DepositModality=System.Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection,@"DepositModalityKey"));
							if((DepositModality==constant_MODE_ANNUAL)){
								List<double?> SolveYearlyMinDepositsArray = new List<double?>(AsHelper.ToInt(0));
								SolveYearlyMinDepositsArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
								SolveYearlyMinDepositsArray=(List<double?>)((AsHelper.ItemAtIndex(OutputArraysCollection,@"SolveYearlyMinDepositsArrayKey")));
								MinDeposit=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveYearlyMinDepositsArray,constant_ZERO_INTEGER));
							}
							if((DepositModality==constant_MODE_MONTHLY)){
								List<double?> SolveMonthlyMinDepositsArray = new List<double?>(AsHelper.ToInt(0));
								SolveMonthlyMinDepositsArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
								SolveMonthlyMinDepositsArray=(List<double?>)((AsHelper.ItemAtIndex(OutputArraysCollection,@"SolveMonthlyMinDepositsArrayKey")));
								MinDeposit=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveMonthlyMinDepositsArray,constant_ZERO_INTEGER));
							}
							// Example: a trial of 80 with a monthly minimum deposit of 95 becomes
							// 95, unless that lands outside the bracket and the next guard resets
							// it to the midpoint.
							if((trialAmount<MinDeposit)){
								trialAmount=AsHelper.ToDouble(AsHelper.Round(MinDeposit,0));
							}
						}
						double HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
						double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
						if((trialAmount<LowerBoundTrialAmount||trialAmount>HigherBoundTrialAmount)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round(0.5*(LowerBoundTrialAmount+HigherBoundTrialAmount),0));
						}
						if((trialAmount==LowerBoundTrialAmount)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount+QualaTrolerance,0));
						}
						if((trialAmount==HigherBoundTrialAmount)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount-QualaTrolerance,0));
						}
						double deltaAmount=HigherBoundTrialAmount-LowerBoundTrialAmount;
						if((deltaAmount==QualaTrolerance)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round(HigherBoundTrialAmount,0));
							AsHelper.CollectionSetValue(SolveForDataCollection,@"ExitSolveForLoopKey",constant_BOOLEAN_TRUE);
						}
					}
				}
				// Cap at 999,999,999 for every iteration of this branch, followed by the same
				// indicator-times-trial deposit schedule as the branches above.
				double trialAmountMaxCap=9.99999999E+008;
				if((trialAmount>=trialAmountMaxCap)){
					trialAmount=trialAmountMaxCap;
				}
				List<double?> ScheduledDepositsSolveIndicatorArray = new List<double?>(AsHelper.ToInt(0));
				ScheduledDepositsSolveIndicatorArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
				ScheduledDepositsSolveIndicatorArray=(List<double?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"ScheduledDepositsSolveIndicatorArrayKey")));
				List<double?> ScheduledDepositsAmountForSolveArray = new List<double?>();
				AsHelper.Resize<double?>(ref ScheduledDepositsAmountForSolveArray, AsHelper.GetMinLength(ScheduledDepositsSolveIndicatorArray));
				for(int i=0;(i<ScheduledDepositsAmountForSolveArray.Count);i++){
					ScheduledDepositsAmountForSolveArray[i]=(double)((ScheduledDepositsSolveIndicatorArray[i]) * trialAmount);
				}
				AsHelper.CollectionSetValue(InputArraysCollection,@"ScheduledDepositsAmountForSolveArrayKey",ScheduledDepositsAmountForSolveArray);
			}
			// Branch for TargetSolveType "340". Here the trial is a number of years of payments
			// rather than money: it is bisected between bounds, converted into payment months, and
			// used to mark which months of the solve period receive a payment.
			if((TargetSolveType==constant_IND_TYPE_PAYMENT_AMOUNT_LICIPE)){
				// Iteration 0 tries half the solve period in whole years. The division is done on
				// ints before the cast, so start 5 and end 20 give 15 / 2 = 7, not 7.5.
				if((IterationIndex==0)){
					double SolveForDurationAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolveForDurationAmountKey"));
					int SolvePeriodStartYear=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolvePeriodStartYearKey"));
					int SolvePeriodEndYear=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolvePeriodEndYearKey"));
					trialAmount=AsHelper.ToDouble(AsHelper.Round((double)((SolvePeriodEndYear-SolvePeriodStartYear)/2),0));
				}
				// Iteration 1 jumps to one end of the range: after a low trial it tries the end
				// year, and after a high trial it tries the start year, but at least 1.
				if((IterationIndex==1)){
					bool LastTrialIsLowBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsLowBoundKey"));
					bool LastTrialIsHighBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsHighBoundKey"));
					if((LastTrialIsLowBound==constant_BOOLEAN_TRUE)){
						int SolvePeriodEndYear=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolvePeriodEndYearKey"));
						trialAmount=AsHelper.ToDecimal(SolvePeriodEndYear);
					}
					if((LastTrialIsHighBound==constant_BOOLEAN_TRUE)){
						int SolvePeriodStartYear=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolvePeriodStartYearKey"));
						trialAmount=AsHelper.ToDecimal(SolvePeriodStartYear);
						trialAmount=AsHelper.MaxOf(trialAmount,constant_ONE_CONST);
					}
				}
				// From iteration 2 the trial halves the bracket until its width equals the
				// tolerance, when the higher bound is kept and the exit flag is set. Both a lower
				// and a higher bound must exist by now.
				if((IterationIndex>1)){
					double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
					double HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
					double deltaAmount=HigherBoundTrialAmount-LowerBoundTrialAmount;
					if((deltaAmount==QualaTrolerance)){
						trialAmount=AsHelper.ToDouble(AsHelper.Round(HigherBoundTrialAmount,0));
						AsHelper.CollectionSetValue(SolveForDataCollection,@"ExitSolveForLoopKey",constant_BOOLEAN_TRUE);
					}
					if((deltaAmount>QualaTrolerance)){
						trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)/2d,0));
					}
				}
				// DepModalUnit is the number of months between payments: 12 for annual and 1 for
				// monthly. Any other modality leaves it 0, and the int division below then throws
				// DivideByZeroException.
				string SolveForDurationModality=System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolveForDurationModalityKey"));
				int DepModalUnit=0;
				if((SolveForDurationModality==constant_MODE_ANNUAL)){
					DepModalUnit=12;
				}
				if((SolveForDurationModality==constant_MODE_MONTHLY)){
					DepModalUnit=1;
				}
				int ScheduledDepositIndex=constant_ZERO_INTEGER;
				int SolvePeriodEndMonth=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolvePeriodEndMonthKey"));
				int SolvePeriodStartMonth=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolvePeriodStartMonthKey"));
				// The solve period length in months sizes every array built below, and all of them
				// start at 0, so months without a payment carry no amount.
				int SolvePeriodNumMonths=SolvePeriodEndMonth-SolvePeriodStartMonth;
				// The number of payments is whole years times 12, divided by the spacing, after
				// ToInteger turns the trial into an int. Example: 5 years annual gives 60 / 12 = 5
				// payments, and 5 years monthly gives 60.
				int NumPaymentsDuration=AsHelper.ToInteger(trialAmount)*12/DepModalUnit;
				List<double?> ScheduledDepositsAmountForSolveArray = new List<double?>(AsHelper.ToInt(SolvePeriodNumMonths));
				ScheduledDepositsAmountForSolveArray.AddRange(Enumerable.Repeat(new double?(constant_ZERO_CONST),AsHelper.ToInt(SolvePeriodNumMonths)));
				// Subtype "3401": put a 1 in every DepModalUnit-th month from month 0 for
				// NumPaymentsDuration payments, skip positions past the period end, then multiply
				// by the fixed SolveForDurationAmount. Example: 5 annual payments over a 48-month
				// period mark months 0, 12, 24 and 36; the fifth falls at 48 and is dropped.
				if((TargetSolveSubType==constant_IND_TYPE_AMOUNT_AS_CALCULATED_FOR_IRC7702)){
					List<double?> ScheduledDepositsSolveIndicatorArray = new List<double?>(AsHelper.ToInt(SolvePeriodNumMonths));
					ScheduledDepositsSolveIndicatorArray.AddRange(Enumerable.Repeat(new double?(constant_ZERO_CONST),AsHelper.ToInt(SolvePeriodNumMonths)));
					for(int i=0;(i<NumPaymentsDuration);i++){
						if((ScheduledDepositIndex<SolvePeriodNumMonths)){
							ScheduledDepositsSolveIndicatorArray[ScheduledDepositIndex]=constant_ONE_CONST;
						}
						ScheduledDepositIndex=ScheduledDepositIndex+DepModalUnit;
					}
					double SolveForDurationAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolveForDurationAmountKey"));
					AsHelper.Resize<double?>(ref ScheduledDepositsAmountForSolveArray, AsHelper.GetMinLength(ScheduledDepositsSolveIndicatorArray));
					for(int i=0;(i<ScheduledDepositsAmountForSolveArray.Count);i++){
						ScheduledDepositsAmountForSolveArray[i]=(double)((ScheduledDepositsSolveIndicatorArray[i]) * SolveForDurationAmount);
					}
				}
				// Written for every subtype; for subtypes other than "3401" it is the all-zero
				// array of the period length.
				AsHelper.CollectionSetValue(InputArraysCollection,@"ScheduledDepositsAmountForSolveArrayKey",ScheduledDepositsAmountForSolveArray);
				// Subtype "3402": payment months are marked in a string array with the "300" code,
				// and other months keep the two-character string ''. The array and the duration
				// modality are then stored under the PIT solve keys. ScheduledDepositIndex is
				// still 0 here, because the subtype tests are exclusive and only one block runs
				// per call.
				if((TargetSolveSubType==constant_IND_TYPE_CONTINUING_PREMIUM_FOR_RPU)){
					List<string> ILIPSolveTypeStringNULLArray = new List<string>(AsHelper.ToInt(SolvePeriodNumMonths));
					ILIPSolveTypeStringNULLArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(@"''"),AsHelper.ToInt(SolvePeriodNumMonths)));
					for(int i=0;(i<NumPaymentsDuration);i++){
						if((ScheduledDepositIndex<SolvePeriodNumMonths)){
							ILIPSolveTypeStringNULLArray[AsHelper.ToInt(ScheduledDepositIndex)]=constant_IND_TYPE_MONETARY_AMOUNT;
						}
						ScheduledDepositIndex=ScheduledDepositIndex+DepModalUnit;
					}
					AsHelper.CollectionSetValue(InputArraysCollection,@"PITSolveTypeArrayKey",ILIPSolveTypeStringNULLArray);
					SolveForDurationModality=System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolveForDurationModalityKey"));
					AsHelper.CollectionSetValue(InputArraysCollection,@"PITSolveModalityKey",SolveForDurationModality);
				}
				// Subtype "3403": the same month indicators are stored in the embedded solve-for
				// collection held in InputArraysCollection, which is then written back under its
				// key.
				if((TargetSolveSubType==constant_IND_TYPE_CONTINUING_PREMIUM_FOR_EPU)){
					Dictionary<string,object> EmbeddedSolveForDataCollection=(Dictionary<string,object>)((AsHelper.ItemAtIndex(InputArraysCollection,@"EmbeddedSolveForDataCollectionKey")));
					List<double?> ScheduledDepositsSolveIndicatorArray = new List<double?>(AsHelper.ToInt(SolvePeriodNumMonths));
					ScheduledDepositsSolveIndicatorArray.AddRange(Enumerable.Repeat(new double?(constant_ZERO_CONST),AsHelper.ToInt(SolvePeriodNumMonths)));
					for(int i=0;(i<NumPaymentsDuration);i++){
						if((ScheduledDepositIndex<SolvePeriodNumMonths)){
							ScheduledDepositsSolveIndicatorArray[ScheduledDepositIndex]=constant_ONE_CONST;
						}
						ScheduledDepositIndex=ScheduledDepositIndex+DepModalUnit;
					}
					AsHelper.CollectionSetValue(EmbeddedSolveForDataCollection,@"ScheduledDepositsSolveIndicatorArrayKey",ScheduledDepositsSolveIndicatorArray);
					AsHelper.CollectionSetValue(InputArraysCollection,@"EmbeddedSolveForDataCollectionKey",EmbeddedSolveForDataCollection);
				}
			}
			// Branch for TargetSolveType "520" or "530". The trial is a scheduled withdrawal or
			// loan amount, seeded from the product minimum and spread over
			// ScheduledWDLoansSolveIndicatorArray.
			if((TargetSolveType==constant_IND_TYPE_TARGET_SEGMENT_PREMIUM_AMT||TargetSolveType==constant_IND_TYPE_TARGET_SEGMENT_MINIMUM_EPU_AMT)){
				// Iteration 0 uses the product's minimum withdrawal for "520" and its minimum loan
				// for "530", both read from ProductCalculationRulesMap.
				if((IterationIndex==0)){
					double WDLoanWithdrawalAmount=constant_ZERO_CONST;
					if((TargetSolveType==constant_IND_TYPE_TARGET_SEGMENT_PREMIUM_AMT)){
						WDLoanWithdrawalAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(ProductCalculationRulesMap,@"MinimumWithdrawalFromMap"));
					}
					if((TargetSolveType==constant_IND_TYPE_TARGET_SEGMENT_MINIMUM_EPU_AMT)){
						WDLoanWithdrawalAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(ProductCalculationRulesMap,@"MinimumLoanFromMap"));
					}
					trialAmount=AsHelper.ToDouble(AsHelper.Round(WDLoanWithdrawalAmount,0));
				}
				// Iteration 1 takes the first trial and its result from the solve history and, if
				// that result is positive, adds it spread evenly over the solve years. Example:
				// first trial 500, result 1,200 and years 3 to 6 inclusive give 500 + 1,200 / 4 =
				// 800. A rounded trial equal to the first is raised by the tolerance, and a result
				// of 0 or less leaves the trial at 0.
				if((IterationIndex==1)){
					List<double?> PriorTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
					PriorTrialAmountArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
					PriorTrialAmountArray=(List<double?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"TrialAmountArrayKey")));
					double WDLoanWithdrawalAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(PriorTrialAmountArray,0));
					List<double?> PriorTrialResultArray = new List<double?>(AsHelper.ToInt(0));
					PriorTrialResultArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
					PriorTrialResultArray=(List<double?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"TrialResultArrayKey")));
					double WithdrawalOrLoanForSolveAdjust=AsHelper.ToDouble(AsHelper.ItemAtIndex(PriorTrialResultArray,0));
					if((WithdrawalOrLoanForSolveAdjust>constant_ZERO_CONST)){
						int SolvePeriodStartYear=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolvePeriodStartYearKey"));
						int SolvePeriodEndYear=AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,@"SolvePeriodEndYearKey"));
						double SolvePeriodNumYears=AsHelper.ToDecimal(SolvePeriodEndYear-SolvePeriodStartYear+1);
						trialAmount=AsHelper.ToDouble(AsHelper.Round(WDLoanWithdrawalAmount+WithdrawalOrLoanForSolveAdjust/SolvePeriodNumYears,0));
						if((trialAmount==WDLoanWithdrawalAmount)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount+QualaTrolerance,0));
						}
					}
				}
				if((IterationIndex>1)){
					bool LastTrialIsLowBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsLowBoundKey"));
					bool LastTrialIsHighBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsHighBoundKey"));
					double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
					// Unbracketed: double the latest lower bound, e.g. 800 and then 1,600.
					if((HigherBoundTrialAmountCounter==0)){
						trialAmount=AsHelper.ToDouble(AsHelper.Round(LowerBoundTrialAmount*2d,0));
					}
					if((HigherBoundTrialAmountCounter>0)){
						double HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
						double deltaAmount=HigherBoundTrialAmount-LowerBoundTrialAmount;
						// Bracketed and wider than the tolerance. A low last trial uses the last
						// two lower-bound points. A high last trial uses the last higher point and
						// the one before it, or that same point twice when only one exists, which
						// forces the midpoint. If neither flag is set, both points stay at zero
						// and the midpoint is used as well.
						if((deltaAmount>QualaTrolerance)){
							double FromTrialAmount=constant_ZERO_CONST;
							double FromTrialResult=constant_ZERO_CONST;
							double ToTrialAmount=constant_ZERO_CONST;
							double ToTrialResult=constant_ZERO_CONST;
							if((LastTrialIsLowBound==constant_BOOLEAN_TRUE)){
								FromTrialAmount=LowerBoundTrialAmount;
								FromTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialResultArray,LowerBoundTrialAmountCounter-1));
								ToTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-2));
								ToTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialResultArray,LowerBoundTrialAmountCounter-2));
							}
							if((LastTrialIsHighBound==constant_BOOLEAN_TRUE)){
								FromTrialAmount=HigherBoundTrialAmount;
								FromTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-1));
								ToTrialAmount=FromTrialAmount;
								ToTrialResult=FromTrialResult;
								if((HigherBoundTrialAmountCounter>1)){
									ToTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-2));
									ToTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-2));
								}
							}
							if((FromTrialResult==ToTrialResult)){
								trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
							}
							// An approximated trial that is not strictly between the bounds is
							// replaced by the midpoint, e.g. bounds 800 and 1,600 with an estimate
							// of 1,600 give 1,200.
							if((FromTrialResult!=ToTrialResult)){
								trialAmount=Function_GetTrialAmountByLinearApproximation.Execute(illusCtx,constant_ZERO_CONST,FromTrialAmount,FromTrialResult,ToTrialAmount,ToTrialResult);
								trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount,0));
								if((trialAmount>=HigherBoundTrialAmount||trialAmount<=LowerBoundTrialAmount)){
									trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
								}
							}
						}
						// At a width of exactly the tolerance the lower bound is kept and the loop
						// is told to exit.
						if((deltaAmount==QualaTrolerance)){
							trialAmount=AsHelper.ToDouble(AsHelper.Round(LowerBoundTrialAmount,0));
							AsHelper.CollectionSetValue(SolveForDataCollection,@"ExitSolveForLoopKey",constant_BOOLEAN_TRUE);
						}
					}
				}
				// Schedule of withdrawals or loans: each indicator times the trial goes into
				// ScheduledWDLoansAmountForSolveArrayKey, under the same non-null rule as the
				// deposit schedules.
				List<double?> ScheduledWDLoansSolveIndicatorArray = new List<double?>(AsHelper.ToInt(0));
				ScheduledWDLoansSolveIndicatorArray.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
				ScheduledWDLoansSolveIndicatorArray=(List<double?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"ScheduledWDLoansSolveIndicatorArrayKey")));
				List<double?> ScheduledWDLoansAmountForSolveArray = new List<double?>();
				AsHelper.Resize<double?>(ref ScheduledWDLoansAmountForSolveArray, AsHelper.GetMinLength(ScheduledWDLoansSolveIndicatorArray));
				for(int i=0;(i<ScheduledWDLoansAmountForSolveArray.Count);i++){
					ScheduledWDLoansAmountForSolveArray[i]=(double)((ScheduledWDLoansSolveIndicatorArray[i]) * trialAmount);
				}
				AsHelper.CollectionSetValue(InputArraysCollection,@"ScheduledWDLoansAmountForSolveArrayKey",ScheduledWDLoansAmountForSolveArray);
			}
			// Branch for TargetSolveType "700". It searches the segment bands stored under
			// SegmentBandsCalculationRulesMapKey, moving down one band code at a time until
			// BandCodeFound is set, then solves within that band. No cap or schedule array is
			// written here; only the trial history at the end changes.
			if((TargetSolveType==constant_IND_TYPE_TARGET_AMOUNT)){
				// Iteration 0 reuses the amount already stored under TrialAmountKey, rounded to
				// zero decimals.
				if((IterationIndex==0)){
					trialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,@"TrialAmountKey"));
					trialAmount=AsHelper.Round(trialAmount,0);
				}
				if((IterationIndex>0)){
					bool BandCodeFound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"BandCodeFoundKey"));
					// Band not yet found: step the band code down by one and prefix a 0, so "05"
					// becomes "04", then store the new code back. The trial becomes that band's
					// minimum amount, raised to MinCovAmt if lower; for example, a band minimum of
					// 50,000 with MinCovAmt 100,000 gives 100,000.
					if((BandCodeFound==constant_BOOLEAN_FALSE)){
						string TargetSolveBandCode=System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,@"TargetSolveBandCodeKey"));
						string PrevbandCodeStr="0"+AsHelper.ToText(AsHelper.ToInteger(TargetSolveBandCode)-1);
						AsHelper.CollectionSetValue(SolveForDataCollection,@"TargetSolveBandCodeKey",PrevbandCodeStr);
						Dictionary<string,object> segmentBandsCalculationRulesMap=(Dictionary<string,object>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"SegmentBandsCalculationRulesMapKey")));
						string colName="BandMinimumAmount_" +PrevbandCodeStr+"_FromMap";
						trialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentBandsCalculationRulesMap,colName));
						double MinCovAmt=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,@"MinCovAmtKey"));
						trialAmount=AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(MinCovAmt,trialAmount),0));
					}
					if((BandCodeFound==constant_BOOLEAN_TRUE)){
						string TargetSolveBandCode=System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,@"TargetSolveBandCodeKey"));
						// Band found but no higher bound yet: try the band's maximum, limited to
						// MaxCovAmt. If that equals the latest lower bound there is nothing left
						// to search, and the exit flag is set.
						if((HigherBoundTrialAmountCounter==constant_ZERO_INTEGER)){
							Dictionary<string,object> segmentBandsCalculationRulesMap=(Dictionary<string,object>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"SegmentBandsCalculationRulesMapKey")));
							string colName="BandMaximumAmount_" +TargetSolveBandCode+"_FromMap";
							trialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentBandsCalculationRulesMap,colName));
							double MaxCovAmt=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,@"MaxCovAmtKey"));
							trialAmount=AsHelper.ToDouble(AsHelper.Round(AsHelper.MinOf(MaxCovAmt,trialAmount),0));
							double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
							if((trialAmount==LowerBoundTrialAmount)){
								AsHelper.CollectionSetValue(SolveForDataCollection,@"ExitSolveForLoopKey",constant_BOOLEAN_TRUE);
							}
						}
						// Inside the band with a bracket: a width of exactly the tolerance keeps
						// the lower bound and exits, and a wider bracket is narrowed from the side
						// of the last trial.
						if((HigherBoundTrialAmountCounter>constant_ZERO_INTEGER)){
							bool LastTrialIsLowBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsLowBoundKey"));
							bool LastTrialIsHighBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsHighBoundKey"));
							double HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
							double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
							double deltaAmount=HigherBoundTrialAmount-LowerBoundTrialAmount;
							if((deltaAmount==QualaTrolerance)){
								trialAmount=AsHelper.ToDouble(AsHelper.Round(LowerBoundTrialAmount,0));
								AsHelper.CollectionSetValue(SolveForDataCollection,@"ExitSolveForLoopKey",constant_BOOLEAN_TRUE);
							}
							if((deltaAmount>QualaTrolerance)){
								// After a low trial with a single lower point, bisect. With more
								// lower points, approximate through the last two toward a result
								// of 0. Equal results, or an estimate not strictly inside the
								// bracket, fall back to the midpoint; the trial is zeroed first,
								// so a skipped estimate fails the range test.
								if((LastTrialIsLowBound==constant_BOOLEAN_TRUE)){
									if((LowerBoundTrialAmountCounter==constant_ONE_INTEGER)){
										trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
									}
									if((LowerBoundTrialAmountCounter>constant_ONE_INTEGER)){
										double LowerBoundTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialResultArray,LowerBoundTrialAmountCounter-1));
										double LowerBoundTrialResultPrior=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialResultArray,LowerBoundTrialAmountCounter-2));
										trialAmount=constant_ZERO_CONST;
										if((LowerBoundTrialResultPrior!=LowerBoundTrialResult)){
											double LowerBoundTrialAmountPrior=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-2));
											double TargetTrialResult=AsHelper.ToDouble(0);
											trialAmount=Function_GetTrialAmountByLinearApproximation.Execute(illusCtx,TargetTrialResult,LowerBoundTrialAmount,LowerBoundTrialResult,LowerBoundTrialAmountPrior,LowerBoundTrialResultPrior);
											trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount,0));
										}
										if((LowerBoundTrialResultPrior==LowerBoundTrialResult||trialAmount<=LowerBoundTrialAmount||trialAmount>=HigherBoundTrialAmount)){
											trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
										}
									}
								}
								// After a high trial the same rules apply to the last two
								// higher-bound points, with 110 passed as the target result
								// instead of 0.
								if((LastTrialIsHighBound==constant_BOOLEAN_TRUE)){
									if((HigherBoundTrialAmountCounter==constant_ONE_INTEGER)){
										trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
									}
									if((HigherBoundTrialAmountCounter>constant_ONE_INTEGER)){
										double HigherBoundTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-1));
										double HigherBoundTrialResultPrior=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-2));
										trialAmount=constant_ZERO_CONST;
										if((HigherBoundTrialResultPrior!=HigherBoundTrialResult)){
											double HigherBoundTrialAmountPrior=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-2));
											double TargetTrialResult=AsHelper.ToDouble(110);
											trialAmount=Function_GetTrialAmountByLinearApproximation.Execute(illusCtx,TargetTrialResult,HigherBoundTrialAmount,HigherBoundTrialResult,HigherBoundTrialAmountPrior,HigherBoundTrialResultPrior);
											trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount,0));
										}
										if((HigherBoundTrialResultPrior==HigherBoundTrialResult||trialAmount<=LowerBoundTrialAmount||trialAmount>=HigherBoundTrialAmount)){
											trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
										}
									}
								}
							}
						}
					}
				}
			}
			// Branch for TargetSolveType "701", the mirror of the "700" band search. It steps the
			// band code up and starts from band maxima, and at convergence its choice depends on
			// the lapse status of the latest higher-bound trial.
			if((TargetSolveType==constant_IND_TYPE_TARGET_FUND_AMOUNT)){
				bool BandCodeFound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"BandCodeFoundKey"));
				if((IterationIndex==0)){
					trialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,@"TrialAmountKey"));
					trialAmount=AsHelper.Round(trialAmount,0);
				}
				// Band not found after iteration 0: step the band code up, so "04" becomes "05",
				// store it, and try that band's maximum limited to MaxCovAmt.
				if((BandCodeFound==constant_BOOLEAN_FALSE&&IterationIndex>0)){
					string TargetSolveBandCode=System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,@"TargetSolveBandCodeKey"));
					string NextBandCodeStr="0"+AsHelper.ToText(AsHelper.ToInteger(TargetSolveBandCode)+1);
					AsHelper.CollectionSetValue(SolveForDataCollection,@"TargetSolveBandCodeKey",NextBandCodeStr);
					Dictionary<string,object> segmentBandsCalculationRulesMap=(Dictionary<string,object>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"SegmentBandsCalculationRulesMapKey")));
					string colName="BandMaximumAmount_" +NextBandCodeStr+"_FromMap";
					trialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentBandsCalculationRulesMap,colName));
					double MaxCovAmt=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,@"MaxCovAmtKey"));
					trialAmount=AsHelper.ToDouble(AsHelper.Round(AsHelper.MinOf(MaxCovAmt,trialAmount),0));
				}
				// This block is not limited to IterationIndex > 0, so when BandCodeFound is
				// already true at iteration 0 it replaces the amount read from TrialAmountKey.
				if((BandCodeFound==constant_BOOLEAN_TRUE)){
					string TargetSolveBandCode=System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,@"TargetSolveBandCodeKey"));
					// Band found with no lower bound yet: try the band minimum, raised to
					// MinCovAmt, and end the solve if it equals the latest higher bound. It reads
					// the higher-bound list at Counter-1, so a higher-bound trial must already
					// exist.
					if((LowerBoundTrialAmountCounter==constant_ZERO_INTEGER)){
						Dictionary<string,object> segmentBandsCalculationRulesMap=(Dictionary<string,object>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"SegmentBandsCalculationRulesMapKey")));
						string colName="BandMinimumAmount_" +TargetSolveBandCode+"_FromMap";
						trialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentBandsCalculationRulesMap,colName));
						double MinCovAmt=AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,@"MinCovAmtKey"));
						trialAmount=AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(MinCovAmt,trialAmount),0));
						double HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
						if((trialAmount==HigherBoundTrialAmount)){
							AsHelper.CollectionSetValue(SolveForDataCollection,@"ExitSolveForLoopKey",constant_BOOLEAN_TRUE);
						}
					}
					if((LowerBoundTrialAmountCounter>constant_ZERO_INTEGER)){
						bool LastTrialIsLowBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsLowBoundKey"));
						bool LastTrialIsHighBound=AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,@"LastTrialIsHighBoundKey"));
						double HigherBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-1));
						double LowerBoundTrialAmount=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-1));
						double deltaAmount=HigherBoundTrialAmount-LowerBoundTrialAmount;
						// At exactly the tolerance the answer depends on the latest higher-bound
						// trial: if it stayed in force the lower bound is kept, and if it lapsed
						// the higher bound is kept. Either way the loop is told to exit.
						if((deltaAmount==QualaTrolerance)){
							List<int?> HigherBoundLapseStatusArray = new List<int?>(AsHelper.ToInt(0));
							HigherBoundLapseStatusArray.AddRange(Enumerable.Repeat(default(int?),AsHelper.ToInt(0)));
							HigherBoundLapseStatusArray=(List<int?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"HigherBoundLapseStatusArrayKey")));
							int LastHigherBoundLapseStatus=AsHelper.ToInt(AsHelper.ItemAtIndex(HigherBoundLapseStatusArray,HigherBoundTrialAmountCounter-1));
							if((LastHigherBoundLapseStatus==constant_LAPSE_STATUS_INFORCE)){
								trialAmount=AsHelper.ToDouble(AsHelper.Round(LowerBoundTrialAmount,0));
							}
							if((LastHigherBoundLapseStatus==constant_LAPSE_STATUS_LAPSED)){
								trialAmount=AsHelper.ToDouble(AsHelper.Round(HigherBoundTrialAmount,0));
							}
							AsHelper.CollectionSetValue(SolveForDataCollection,@"ExitSolveForLoopKey",constant_BOOLEAN_TRUE);
						}
						// Wider bracket: the points are chosen as in the "700" branch, but both
						// sides approximate toward a result of 0.
						if((deltaAmount>QualaTrolerance)){
							if((LastTrialIsLowBound==constant_BOOLEAN_TRUE)){
								if((LowerBoundTrialAmountCounter==constant_ONE_INTEGER)){
									trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
								}
								if((LowerBoundTrialAmountCounter>constant_ONE_INTEGER)){
									double LowerBoundTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialResultArray,LowerBoundTrialAmountCounter-1));
									double LowerBoundTrialResultPrior=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialResultArray,LowerBoundTrialAmountCounter-2));
									trialAmount=constant_ZERO_CONST;
									if((LowerBoundTrialResultPrior!=LowerBoundTrialResult)){
										double LowerBoundTrialAmountPrior=AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray,LowerBoundTrialAmountCounter-2));
										double TargetTrialResult=AsHelper.ToDouble(0);
										trialAmount=Function_GetTrialAmountByLinearApproximation.Execute(illusCtx,TargetTrialResult,LowerBoundTrialAmount,LowerBoundTrialResult,LowerBoundTrialAmountPrior,LowerBoundTrialResultPrior);
										trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount,0));
									}
									if((LowerBoundTrialResultPrior==LowerBoundTrialResult||trialAmount<=LowerBoundTrialAmount||trialAmount>=HigherBoundTrialAmount)){
										trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
									}
								}
							}
							if((LastTrialIsHighBound==constant_BOOLEAN_TRUE)){
								if((HigherBoundTrialAmountCounter==constant_ONE_INTEGER)){
									trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
								}
								if((HigherBoundTrialAmountCounter>constant_ONE_INTEGER)){
									double HigherBoundTrialResult=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-1));
									double HigherBoundTrialResultPrior=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray,HigherBoundTrialAmountCounter-2));
									trialAmount=constant_ZERO_CONST;
									if((HigherBoundTrialResultPrior!=HigherBoundTrialResult)){
										double HigherBoundTrialAmountPrior=AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray,HigherBoundTrialAmountCounter-2));
										double TargetTrialResult=AsHelper.ToDouble(0);
										trialAmount=Function_GetTrialAmountByLinearApproximation.Execute(illusCtx,TargetTrialResult,HigherBoundTrialAmount,HigherBoundTrialResult,HigherBoundTrialAmountPrior,HigherBoundTrialResultPrior);
										trialAmount=AsHelper.ToDouble(AsHelper.Round(trialAmount,0));
									}
									if((HigherBoundTrialResultPrior==HigherBoundTrialResult||trialAmount<=LowerBoundTrialAmount||trialAmount>=HigherBoundTrialAmount)){
										trialAmount=AsHelper.ToDouble(AsHelper.Round((LowerBoundTrialAmount+HigherBoundTrialAmount)*0.5,0));
									}
								}
							}
						}
					}
				}
			}
			// Every call ends here. The trial is appended to the stored history list, replacing
			// the empty list built first, and TrialAmountKey, TrialAmountArrayKey and
			// IterationIndexKey are written. Later calls read this history; the "520"/"530"
			// iteration 1 uses its first element.
			List<double?> TrialAmountArray = new List<double?>(AsHelper.ToInt(0));
			TrialAmountArray.AddRange(Enumerable.Repeat(new double?(constant_ZERO_CONST),AsHelper.ToInt(0)));
			TrialAmountArray=(List<double?>)((AsHelper.ItemAtIndex(SolveForDataCollection,@"TrialAmountArrayKey")));
			TrialAmountArray.Add(new double?(trialAmount));
			AsHelper.CollectionSetValue(SolveForDataCollection,@"TrialAmountKey",trialAmount);
			AsHelper.CollectionSetValue(SolveForDataCollection,@"TrialAmountArrayKey",TrialAmountArray);
			AsHelper.CollectionSetValue(SolveForDataCollection,@"IterationIndexKey",IterationIndex);
			// The solve state is placed under RenameKey in a new dictionary and read back through
			// ItemAtIndex to set the ref output, so the caller receives it in
			// oSolveForDataCollection.
			Dictionary<string,object> DeepCopyTempCollectionName=new Dictionary<string,object>();
			AsHelper.CollectionSetValue(DeepCopyTempCollectionName,@"RenameKey",SolveForDataCollection);
			oSolveForDataCollection=((Dictionary<string,object>)((AsHelper.ItemAtIndex(DeepCopyTempCollectionName,@"RenameKey"))));
			// Returns the InputArraysCollection that was passed in, now holding the schedule
			// arrays for this trial.
			return InputArraysCollection;
		}
	}
}
