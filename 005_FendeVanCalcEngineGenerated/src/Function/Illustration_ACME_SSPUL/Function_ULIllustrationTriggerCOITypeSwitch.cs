/*
 * Applies a scheduled cost-of-insurance type switch to one segment for one illustration month. It
 * looks up the segment's per-month switch schedule in the input arrays. If the entry for the given
 * month is anything but NA, it copies five switch-prefixed segment entries into the keys read
 * elsewhere: short name, calculation rules map, and the COI, juvenile COI and issue NPR rate
 * arrays. Every key is a fixed prefix followed by the segment GUID, and the segment dictionary it
 * was given is returned either way.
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
	/// The class holds no state of its own besides the shared helper, and Execute is its single
	/// entry point.
	/// </summary>
	public static class Function_ULIllustrationTriggerCOITypeSwitch
	{
		/// <summary>
		/// The helper is resolved once from the Ninject kernel when the class is first used, and
		/// all lookups, conversions and writes below go through it.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// IllustrationMonth is an index into the switch schedule, so the schedule needs an entry
		/// for every month this is called with. SegmentsDataCollection must already hold all five
		/// switch-prefixed entries for the segment whenever that month's entry is not NA.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentGUID, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> InputArraysCollection, int IllustrationMonth)
		{
			// Shared code table. The switch test below compares against NotApplicableValue from
			// this table.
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
			// For example, with SegmentGUID "S1" the schedule is read from
			// "COITypeSwitchArray_S1". Every other key below follows the same prefix-plus-GUID
			// pattern, so the entries of different segments never collide.
			var COITypeSwitchArray = "COITypeSwitchArray_" + SegmentGUID;
			// The empty list is replaced by the stored schedule at once, and the cast requires
			// that stored value to be a List<string>.
			var COITypeSwitchArrayY = new List<string>(((AsHelper.ToInt(0)))); COITypeSwitchArrayY.AddRange(Enumerable.Repeat<string>((Convert.ToString("")), ((AsHelper.ToInt(0)))));
			COITypeSwitchArrayY = (List<string>) AsHelper.ItemAtIndex(InputArraysCollection, COITypeSwitchArray);
			// The schedule is per month, so the switch is decided separately for each month this
			// is called with.
			var COITypeSwitch = Convert.ToString(AsHelper.ItemAtIndex(COITypeSwitchArrayY, IllustrationMonth));
			// Any value other than NA triggers the switch. The entry's own value is not used
			// beyond this test, so every non-NA code copies the same five entries.
			if (COITypeSwitch != NotApplicableValue)
			{
				// The switched short name replaces the segment's active SegmentShortName entry.
				var COITypeSwitchSegmentShortName = "COITypeSwitchSegmentShortName_" + SegmentGUID;
				var COITypeSwitchSegmentShortName2 = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, COITypeSwitchSegmentShortName));
				var SegmentShortName = "SegmentShortName_" + SegmentGUID;
				AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentShortName, COITypeSwitchSegmentShortName2);
				// The active calculation rules map is replaced by the switch version, and the cast
				// requires the stored value to be a Dictionary<string, object>.
				var COITypeSwitchULSegmentCalculationRulesMap = "COITypeSwitchULSegmentCalculationRulesMap_" + SegmentGUID;
				var COITypeSwitchULSegmentCalculationRulesMap2 = new Dictionary<string, object>();
				COITypeSwitchULSegmentCalculationRulesMap2 = (Dictionary<string, object>) AsHelper.ItemAtIndex(SegmentsDataCollection, COITypeSwitchULSegmentCalculationRulesMap);
				var ULSegmentCalculationRulesMap = "ULSegmentCalculationRulesMap_" + SegmentGUID;
				AsHelper.CollectionSetValue(SegmentsDataCollection, ULSegmentCalculationRulesMap, COITypeSwitchULSegmentCalculationRulesMap2);
				// The switched COI rates become the segment's active COIRateArray. The cast
				// requires the stored value to be a List<double?>.
				var COITypeSwitchCOIRateArray = "COITypeSwitchCOIRateArray_" + SegmentGUID;
				var COITypeSwitchCOIRateArray2 = new List<Nullable<double>>(((AsHelper.ToInt(0)))); COITypeSwitchCOIRateArray2.AddRange(Enumerable.Repeat<Nullable<double>>((Nullable<double>)(0.0), ((AsHelper.ToInt(0)))));
				COITypeSwitchCOIRateArray2 = (List<Nullable<double>>) AsHelper.ItemAtIndex(SegmentsDataCollection, COITypeSwitchCOIRateArray);
				var COIRateArray = "COIRateArray_" + SegmentGUID;
				AsHelper.CollectionSetValue(SegmentsDataCollection, COIRateArray, COITypeSwitchCOIRateArray2);
				// The juvenile COI rates are switched the same way, under their own prefix.
				var COITypeSwitchJuvenileCOIRateArray = "COITypeSwitchJuvenileCOIRateArray_" + SegmentGUID;
				var COITypeSwitchJuvenileCOIRateArray2 = new List<Nullable<double>>(((AsHelper.ToInt(0)))); COITypeSwitchJuvenileCOIRateArray2.AddRange(Enumerable.Repeat<Nullable<double>>((Nullable<double>)(0.0), ((AsHelper.ToInt(0)))));
				COITypeSwitchJuvenileCOIRateArray2 = (List<Nullable<double>>) AsHelper.ItemAtIndex(SegmentsDataCollection, COITypeSwitchJuvenileCOIRateArray);
				var JuvenileCOIRateArray = "JuvenileCOIRateArray_" + SegmentGUID;
				AsHelper.CollectionSetValue(SegmentsDataCollection, JuvenileCOIRateArray, COITypeSwitchJuvenileCOIRateArray2);
				// The switched NPR rates are stored under the IssueNPRRateArray key, so later
				// steps that read issue NPR rates see the switched table.
				var COITypeSwitchNPRRateArray = "COITypeSwitchNPRRateArray_" + SegmentGUID;
				var COITypeSwitchNPRRateArray2 = new List<Nullable<double>>(((AsHelper.ToInt(0)))); COITypeSwitchNPRRateArray2.AddRange(Enumerable.Repeat<Nullable<double>>((Nullable<double>)(0.0), ((AsHelper.ToInt(0)))));
				COITypeSwitchNPRRateArray2 = (List<Nullable<double>>) AsHelper.ItemAtIndex(SegmentsDataCollection, COITypeSwitchNPRRateArray);
				var IssueNPRRateArray = "IssueNPRRateArray_" + SegmentGUID;
				AsHelper.CollectionSetValue(SegmentsDataCollection, IssueNPRRateArray, COITypeSwitchNPRRateArray2);
			}
			// The dictionary is returned whether or not the switch applied, and a month whose
			// entry is NA leaves every key as it was. Calling again for another non-NA month
			// repeats the same five copies from the same source keys.
			return SegmentsDataCollection;
		}
	}
}
