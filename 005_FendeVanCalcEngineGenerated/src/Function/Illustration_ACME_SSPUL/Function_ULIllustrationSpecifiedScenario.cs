/*
 * Runs one universal life illustration scenario month by month inside policy years and returns the
 * output arrays it fills. Setup builds the output arrays, resets the running values, and reads the
 * stop month, month limit, death benefit option and stop option from the scenario and input
 * dictionaries. Each year begins with anniversary processing and, while reduced paid-up is not in
 * force, the deposit-limit steps; then up to twelve months run begin-of-month values, optional
 * deposit crediting, charge deduction, interest and end-of-month values. Year-end steps follow in
 * a fixed order. The loops stop at the month limit, on lapse, or at the stop month of the year
 * keyed to the loop duration, and each step's returned dictionary replaces the one passed on to
 * later steps.
 */
using FendeVan.Engine.Library;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Dynamic;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	/// <summary>
	/// The class holds no state except the shared helper, and Execute is its single entry point.
	/// </summary>
	public static class Function_ULIllustrationSpecifiedScenario
	{
		/// <summary>
		/// The helper is resolved once from the Ninject kernel when the class is first used. Every
		/// conversion and every dictionary read or write below goes through it, so the kernel must
		/// be able to supply an IAsHelper before this runs.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// IllustrationYearsLoopDuration caps the policy-year loop and is also compared with the
		/// year key from YearDurationYearlyArray to find the final year. The caller gets back the
		/// ScenarioArrays object after the last end-of-year and output steps, not the scenario
		/// dictionary.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> InputArraysCollection, Dictionary<string, object> SolveForDataCollection, Dictionary<string, object> ScenarioDataCollection, int IllustrationYearsLoopDuration)
		{
			// Shared code table. The loop below compares against the boolean values, ToIntOneValue
			// and ToIntZeroValue, DefParameterDBTransferTypeConfigValue, ClassStatusSmokerValue
			// and ClassStatusNonSmokerValue.
			var InfinityValue = AsHelper.ToDouble(9.99999999999E+11);
			var ToOneValue = AsHelper.ToInt(1);
			var ToDoubleOneValue = AsHelper.ToDouble(1);
			var ToDoubleZeroValue = AsHelper.ToDouble(0);
			var ToZero = AsHelper.ToInt(0);
			var ToNegOne = AsHelper.ToInt(-1);
			var ToNegOneDouble = AsHelper.ToDouble(-1.0);
			var StatusCheckedValue = Convert.ToString("CHECKED");
			var StatusUncheckedValue = Convert.ToString("UNCHECKED");
			var BooleanTrueValue = AsHelper.ToBool(true);
			var BooleanFalseValue = AsHelper.ToBool(false);
			var SexCodeMaleValue = Convert.ToString("01");
			var SexCodeFemaleValue = Convert.ToString("00");
			var ToIntOneValue = AsHelper.ToInt(1);
			var ToIntZeroValue = AsHelper.ToInt(0);
			var NotApplicableValue = Convert.ToString("NA");
			var ToDoublePiValue = AsHelper.ToDouble(3.141592);
			var ToIntTwoValue = AsHelper.ToInt(2);
			var SmokerStatusNonSmokerValue = Convert.ToString("01");
			var SmokerStatusSmokerValue = Convert.ToString("02");
			var ClassStatusMainValue = Convert.ToString("01");
			var ClassStatusOtherValue = Convert.ToString("02");
			var ClassStatusNonSmokerValue = Convert.ToString("01");
			var ClassStatusSmokerValue = Convert.ToString("03");
			var RateBandClassicValue = Convert.ToString("01");
			var RateBandPreferredValue = Convert.ToString("12");
			var CoverageTierSolveStandardValue = Convert.ToString("T10");
			var CoverageTierSolveRPBValue = Convert.ToString("T10RPB");
			var CoverageTierSolve15YearValue = Convert.ToString("T15");
			var CoverageTierSolve20YearValue = Convert.ToString("T20");
			var CoverageTierSolve30YearValue = Convert.ToString("T30");
			var GenderCodeMaleValue = Convert.ToString("01");
			var GenderCodeFemaleValue = Convert.ToString("02");
			var GenderCodeUnisexValue = Convert.ToString("03");
			var RateTableTypeMortalityDetailValue = Convert.ToString("01");
			var RateTableTypeVariableCOIValue = Convert.ToString("03");
			var RateTableTypeRubyIndustrialValue = Convert.ToString("02");
			var RateTableTypeRubyIndustrialJuvenileValue = Convert.ToString("04");
			var RateTableTypeRubyIndustrialNPRValue = Convert.ToString("37");
			var RateTableCategoryGuaranteedValue = Convert.ToString("01");
			var RateTableCategoryVariableCOIValue = Convert.ToString("35");
			var RateTableSubCategoryCOIValue = Convert.ToString("20");
			var RateTableSubCategoryNPRValue = Convert.ToString("07");
			var RateTableSubCategoryJuvenileValue = Convert.ToString("00");
			var UnderwritingClassMainValue = Convert.ToString("01");
			var UnderwritingClassOtherValue = Convert.ToString("02");
			var DefCorridorModelRuleMortalityMultipleValue = Convert.ToString("01");
			var DefCorridorModelRuleNormalAgeMethodValue = Convert.ToString("02");
			var DefCalculationRuleAnnualDefRateNonUnisexValue = Convert.ToString("00");
			var DefCalculationRuleAnnualDefRateUnisexValue = Convert.ToString("11");
			var DefCalculationRuleMonthlyDefRateUnisexValue = Convert.ToString("10");
			var DefDepartmentIndustrialId79Value = Convert.ToString("79");
			var DefRippleTypeDirectCmpValue = Convert.ToString("01");
			var DefRippleTypeLevelCmpValue = Convert.ToString("04");
			var DefRippleTypeMDCCSirbValue = Convert.ToString("71");
			var DefRippleTypeMDRSirbValue = Convert.ToString("34");
			var DefRatingProcessTypeCashflowInvestmentIncomeValue = Convert.ToString("01");
			var DefRatingProcessTypeCashflowTaxValue = Convert.ToString("02");
			var DefRatingProcessTypeCashflowNetInvestmentIncomeValue = Convert.ToString("03");
			var DefRatingProcessTypePREBValue = Convert.ToString("04");
			var DefRatingProcessSubTypeGlobalCapDistributionValue = Convert.ToString("01");
			var DefRatingProcessSubTypeExperienceFundDistributionValue = Convert.ToString("02");
			var DefProductRuleNumberValue = Convert.ToString("34");
			var DefParameterIsCurAnnOutherJobValue = Convert.ToString("300");
			var DefParameterIsCurAnnOutherJobDeathThisRiderValue = Convert.ToString("341");
			var DefParameterIsCurAnnOutherJobLapseThisRiderValue = Convert.ToString("301");
			var DefParameterIsCurAnnOutherJobDeathOtherRidersValue = Convert.ToString("340");
			var DefParameterPriorAnnualValueOfOutherJobValue = Convert.ToString("701");
			var DefParameterPriorAnnualRenewalValue = Convert.ToString("700");
			var DefParameterSchTermDeathValue = Convert.ToString("3401");
			var DefParameterSchTermWithdrawalFromCashValue = Convert.ToString("3402");
			var DefParameterSchTermWithdrawalFromLoanValue = Convert.ToString("3403");
			var DefParameterFEPContractsWithPPWValue = Convert.ToString("131");
			var DefParameterFEPContractsWithoutPPWValue = Convert.ToString("137");
			var DefParameterGroupedFundATRValue = Convert.ToString("520");
			var DefParameterGroupedFundAccruedValue = Convert.ToString("530");
			var DefParameterPriorAnnualLifeDemandValue = Convert.ToString("700");
			var DefParameterPriorAnnualCardDemandValue = Convert.ToString("701");
			var DefParameterCoverageClassRateCodeSubStandardValue = Convert.ToString("01");
			var DefParameterCoverageClassRateCodeStandardValue = Convert.ToString("02");
			var DefParameterRoundingConversionTypeNoRoundingValue = Convert.ToString("01");
			var DefParameterRoundingConversionTypeSpecialRoundingValue = Convert.ToString("02");
			var DefParameterAttainedAgeDeterminationTruncatedValue = Convert.ToString("01");
			var DefParameterAttainedAgeDeterminationExactValue = Convert.ToString("02");
			var DefParameterDBTransferTypeOverrideValue = Convert.ToString("01");
			var DefParameterDBTransferTypeAddValue = Convert.ToString("02");
			var DefParameterDBTransferTypeSubtractValue = Convert.ToString("03");
			var DefParameterDBTransferTypeTransferMasterValue = Convert.ToString("04");
			var DefParameterDBTransferTypeConfigValue = Convert.ToString("05");
			var DefParameterDBTransferPhaseBySegmentValue = Convert.ToString("01");
			var DefParameterDBTransferPhaseByValueValue = Convert.ToString("02");
			var DefParameterDBTransferPhaseScheduleByIssueValue = Convert.ToString("03");
			var DefParameterDBTransferPhaseScheduleBySegValue = Convert.ToString("04");
			var DefLoanElectionLoanElectionTypeBackgroundJobValue = Convert.ToString("22");
			var DefLoanElectionLoanElectionTypeMinFaceValue = Convert.ToString("34");
			var DefIntRateBoundaryInterestMapValue = Convert.ToString("75");
			var DefIntRateBoundaryInterestSpreadMapValue = Convert.ToString("76");
			var DefIntRateBoundaryPreferredMinIntRateMapValue = Convert.ToString("77");
			var DefIntRateBoundaryCreditedRateMapValue = Convert.ToString("78");
			var DefCashFlowAreaTypeAnnivtoAnnivValue = Convert.ToString("08");
			var DefRecoveryMethodVSAValue = Convert.ToString("80");
			var DefMortalityRatingCOIOnlyValue = Convert.ToString("01");
			var DefMortalityRatingNPROnlyValue = Convert.ToString("02");
			var NumRippleDimensionValue = AsHelper.ToInt(3);
			var NumHigherIssueAgeValue = AsHelper.ToInt(1);
			var NumSmallerFaceValue = AsHelper.ToInt(2);
			// The output arrays are built before the running values are reset. They are passed
			// through the end-of-month and year-end steps, which either return a new object or
			// update it through ref.
			var ScenarioArrays = Function_ULIllustrationInitOutputArrays.Execute(illusCtx, ScenarioDataCollection);
			// StopMonthKey is compared with the one-based month within a year, while
			// MonthsToIllustrateKey is a total month count across all years.
			var SpecifiedOutputMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "StopMonthKey"));
			var MonthsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthsToIllustrateKey"));
			// This counter runs across the whole scenario and is never reset per year. It indexes
			// CalendarMonthArray and is written to IllustrationMonthKey so the called steps know
			// the current month.
			var iIllustrationMonth = ToIntZeroValue;
			AsHelper.CollectionSetValue(ScenarioDataCollection, "IllustrationMonthKey", iIllustrationMonth);
			// The empty list is replaced at once by the stored one, and the cast requires the
			// stored value to be a List<int?>.
			var YearDurationYearlyArray = new List<Nullable<int>>(((AsHelper.ToInt(0)))); YearDurationYearlyArray.AddRange(Enumerable.Repeat<Nullable<int>>((Nullable<int>)(0), ((AsHelper.ToInt(0)))));
			YearDurationYearlyArray = (List<Nullable<int>>) AsHelper.ItemAtIndex(ScenarioDataCollection, "YearDurationYearlyArrayKey");
			var CalendarMonthArray = new List<Nullable<int>>(((AsHelper.ToInt(0)))); CalendarMonthArray.AddRange(Enumerable.Repeat<Nullable<int>>((Nullable<int>)(0), ((AsHelper.ToInt(0)))));
			CalendarMonthArray = (List<Nullable<int>>) AsHelper.ItemAtIndex(ScenarioDataCollection, "CalendarMonthArrayKey");
			var LapseFlag = BooleanFalseValue;
			var DeathBenefitOptionArray = new List<string>(((AsHelper.ToInt(0)))); DeathBenefitOptionArray.AddRange(Enumerable.Repeat<string>((Convert.ToString("")), ((AsHelper.ToInt(0)))));
			DeathBenefitOptionArray = (List<string>) AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");
			// Only month 0's death benefit option is read, so the option tested at every
			// anniversary stays the same for the whole run.
			var iDBOptionKey = Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArray, iIllustrationMonth));
			var iIllusStopOptionKey = Convert.ToString(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationStopOptionKey"));
			// Running values are reset after the month key is set to zero and the lookup arrays
			// are read. Later steps use the dictionary this call returns.
			ScenarioDataCollection = Function_ULIllustrationInitRunningValues.Execute(illusCtx, ScenarioDataCollection);
			var iIllustrationYear = ToIntZeroValue;
			// At most IllustrationYearsLoopDuration years run, and the breaks at the bottom of the
			// loop can end it sooner.
			while (iIllustrationYear < IllustrationYearsLoopDuration)
			{
				var iIllustrationYearIndex = iIllustrationYear;
				// The year key is taken by position, so YearDurationYearlyArray must hold at least
				// as many entries as the years that run.
				var iIllustrationYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(YearDurationYearlyArray, iIllustrationYearIndex));
				AsHelper.CollectionSetValue(ScenarioDataCollection, "IllustrationYearKey", iIllustrationYearKey);
				// The reduced paid-up flag is read once, before anniversary processing, and held
				// for the whole year. A change stored during a year's processing therefore alters
				// the flow only from the next year.
				var RPUTriggeredCollection = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTriggeredFlagKey"));
				ScenarioDataCollection = Function_ULIllustrationPolicyAnniversary.Execute(illusCtx, ScenarioDataCollection);
				var PreFA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
				var PreFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
				// While reduced paid-up is not in force, each anniversary can recompute COI, then
				// runs the pre-test and sets the maximum and minimum deposits before any month is
				// processed.
				if (RPUTriggeredCollection == BooleanFalseValue)
				{
					// This branch runs only when the month-0 death benefit option equals the code
					// held in DefParameterDBTransferTypeConfigValue. It passes a starting month of
					// 1 and an ending month of 0.
					if (iDBOptionKey == DefParameterDBTransferTypeConfigValue)
					{
						var iCOIStartingDepositMonth = ToIntOneValue;
						var iCOIEndingDepositMonth = ToIntZeroValue;
						ScenarioDataCollection = Function_ULIllustrationCalcPolicyCOI.Execute(illusCtx, ScenarioDataCollection, iDBOptionKey, iCOIStartingDepositMonth, iCOIEndingDepositMonth);
					}
					ScenarioDataCollection = Function_ULIllustrationPerformPreTest.Execute(illusCtx, ScenarioDataCollection, ScenarioArrays);
					ScenarioDataCollection = (Dictionary<string, object>) Function_ULIllustrationCalcMaxDeposit.Execute(illusCtx, ScenarioDataCollection, ScenarioArrays);
					ScenarioDataCollection = (Dictionary<string, object>) Function_ULIllustrationCalcMinDeposit.Execute(illusCtx, ScenarioDataCollection);
				}
				var PreMonthlyFA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
				var PreMonthlyFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
				var iIllustrationMonthIndex = ToIntZeroValue;
				// A year has at most twelve months. iMonth is the one-based month within the year
				// and is used only in the stop-month test.
				while (iIllustrationMonthIndex < 12)
				{
					var iMonthIndex = iIllustrationMonthIndex;
					var iMonth = iMonthIndex + ToIntOneValue;
					// The month key is stored before the begin-of-month values, so every step in
					// this month reads the same month number.
					AsHelper.CollectionSetValue(ScenarioDataCollection, "IllustrationMonthKey", iIllustrationMonth);
					// The lookup is indexed by the run-wide month, so CalendarMonthArray needs one
					// entry per illustrated month.
					var iMonthOfYear = AsHelper.ToInt(AsHelper.ItemAtIndex(CalendarMonthArray, iIllustrationMonth));
					AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthOfCalendarYearKey", iMonthOfYear);
					ScenarioDataCollection = Function_ULIllustrationSetBOMValues.Execute(illusCtx, ScenarioDataCollection);
					// Deposits are credited only when reduced paid-up is not in force and the stop
					// option equals the code held in ClassStatusSmokerValue. With any other stop
					// option, no month credits a deposit here.
					if (RPUTriggeredCollection == BooleanFalseValue && iIllusStopOptionKey == ClassStatusSmokerValue)
					{
						ScenarioDataCollection = Function_ULIllustrationCreditDeposits.Execute(illusCtx, SolveForDataCollection, ScenarioDataCollection);
					}
					var PostPremiumFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
					// COI deduction is the only place in the month loop that refreshes LapseFlag.
					// It is skipped under reduced paid-up, and then the flag keeps its earlier
					// value.
					if (RPUTriggeredCollection == BooleanFalseValue)
					{
						ScenarioDataCollection = (Dictionary<string, object>) Function_ULIllustrationDeductCOI.Execute(illusCtx, ScenarioDataCollection);
						LapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "LapseFlagKey"));
					}
					var PostCOIFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
					// A lapse found by the deduction stops interest for this month.
					if (LapseFlag == BooleanFalseValue)
					{
						ScenarioDataCollection = Function_ULIllustrationCreditInterest.Execute(illusCtx, ScenarioDataCollection);
					}
					var PostInterestFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
					ScenarioDataCollection = Function_ULIllustrationCalcEOMValues.Execute(illusCtx, ScenarioDataCollection, ScenarioArrays, ref ScenarioArrays);
					// The counter is advanced before the break tests, so the stored key and the
					// limit test count the month just finished. Example: with MonthsToIllustrate
					// 30, years 0 and 1 end with the counter at 12 and 24, and year 2 breaks after
					// its sixth month when the counter reaches 30.
					iIllustrationMonth = iIllustrationMonth + 1;
					AsHelper.CollectionSetValue(ScenarioDataCollection, "IllustrationMonthKey", iIllustrationMonth);
					if (!(iIllustrationMonth < MonthsToIllustrate))
					{
						break;
					}
					if (LapseFlag == BooleanTrueValue)
					{
						break;
					}
					// The loop stops mid-year only in the year whose key equals the loop duration,
					// after the month whose one-based number equals StopMonthKey. For example,
					// with StopMonthKey 6 that year ends after its sixth month.
					if (iIllustrationYearKey == IllustrationYearsLoopDuration && iMonth == SpecifiedOutputMonth)
					{
						break;
					}
					iIllustrationMonthIndex = iIllustrationMonthIndex + 1;
				}
				// When the stop option equals the code held in ClassStatusNonSmokerValue,
				// LapseFlag is forced true at the end of the first year. The lapse-gated year-end
				// steps are then skipped, end-of-year values are still computed, and the outer
				// loop breaks, so the run covers one year.
				if (iIllusStopOptionKey == ClassStatusNonSmokerValue)
				{
					LapseFlag = BooleanTrueValue;
					AsHelper.CollectionSetValue(ScenarioDataCollection, "LapseFlagKey", LapseFlag);
				}
				// Year-end steps still run after a mid-year break, so a partial final year gets
				// its gated year-end processing. The order is fixed: investment bonus,
				// distributions, face indexing, exempt test, misc values, end-of-year values, then
				// RPU.
				if (LapseFlag == BooleanFalseValue && RPUTriggeredCollection == BooleanFalseValue)
				{
					ScenarioDataCollection = Function_ULIllustrationCreditInvestmentBonus.Execute(illusCtx, ScenarioDataCollection, ScenarioArrays, ref ScenarioArrays);
				}
				var PostInvestCreditFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
				if (LapseFlag == BooleanFalseValue && RPUTriggeredCollection == BooleanFalseValue)
				{
					// Distributions can cause a lapse, so the flag is refreshed here, and face
					// indexing and the exempt test are skipped when a lapse occurs.
					ScenarioDataCollection = Function_ULIllustrationProcessDistributions.Execute(illusCtx, SolveForDataCollection, ScenarioDataCollection, ScenarioArrays, ref ScenarioArrays);
					LapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "LapseFlagKey"));
				}
				var PostDistFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
				if (LapseFlag == BooleanFalseValue && RPUTriggeredCollection == BooleanFalseValue)
				{
					ScenarioDataCollection = Function_ULIllustrationIndexFaceAmount.Execute(illusCtx, ScenarioDataCollection, ScenarioArrays);
				}
				if (LapseFlag == BooleanFalseValue && RPUTriggeredCollection == BooleanFalseValue)
				{
					ScenarioDataCollection = Function_ULIllustrationCalcExemptTest.Execute(illusCtx, ScenarioDataCollection, ScenarioArrays);
				}
				var PostMiscFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
				// Misc policy values also run under reduced paid-up, gated only on lapse, and they
				// can themselves set the lapse flag.
				if (LapseFlag == BooleanFalseValue)
				{
					ScenarioDataCollection = Function_ULIllustrationCalcMiscPolicyValues.Execute(illusCtx, ScenarioDataCollection, ScenarioArrays, ref ScenarioArrays);
					LapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "LapseFlagKey"));
				}
				// End-of-year values are computed every year, including the year in which the
				// policy lapsed, and the result replaces ScenarioArrays.
				ScenarioArrays = Function_ULIllustrationCalcEOYValues.Execute(illusCtx, ScenarioDataCollection, ScenarioArrays);
				var PostMiscEOYFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
				// Any change this step makes to the reduced paid-up flag takes effect only from
				// the next year, because the flag is read once at the top of each year.
				if (LapseFlag == BooleanFalseValue)
				{
					ScenarioDataCollection = Function_ULIllustrationProcessRPU.Execute(illusCtx, ScenarioDataCollection, ScenarioArrays, ref ScenarioArrays);
				}
				var PostRPUEOYFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
				var PostRPUFA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
				// These repeat the month loop's limit and lapse tests, so the outer loop ends only
				// after the year-end steps for the final month have run.
				if (!(iIllustrationMonth < MonthsToIllustrate))
				{
					break;
				}
				if (LapseFlag == BooleanTrueValue)
				{
					break;
				}
				iIllustrationYear = iIllustrationYear + 1;
			}
			// This runs once after the loops, whatever ended them, and its result is what the
			// caller receives.
			ScenarioArrays = Function_ULIllustrationOutputMiscData.Execute(illusCtx, ScenarioDataCollection, ScenarioArrays);
			return ScenarioArrays;
		}
	}
}
