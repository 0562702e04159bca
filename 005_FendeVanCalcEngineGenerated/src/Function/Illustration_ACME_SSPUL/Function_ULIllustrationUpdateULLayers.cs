/*
 * Updates the face-amount layers of one UL segment for a single illustration year, keeping four
 * parallel per-layer lists and a once-per-year issue flag in the segment collection. The lists and
 * the flag are read from SegmentsDataCollection under keys built from the layer type name and
 * BaseSegmentGUID. An increase either enlarges the layer already opened this year or appends a new
 * layer. For a new layer it also builds and stores an NPR rate array through
 * Function_ULIllustrationGetNPRRateArray, blending in juvenile rates when the attained age is
 * young enough. A decrease then trims or removes layers from newest to oldest and reports any
 * uncovered amount through the ref parameter, and all state is written back before the scenario
 * collection is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationUpdateULLayers
	{
		/// <summary>
		/// The increase is handled before the decrease, so a call carrying both first adds to the
		/// layers and may then take the newest layer back off. Remaining_FaceAmountUL_Decrease is
		/// assigned only when FaceAmountUL_Decrease is positive; otherwise it keeps whatever value
		/// the caller passed in.
		/// </summary>
		public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, Dictionary<string, Object> ScenarioDataCollection, double FaceAmountUL_Increase, double FaceAmountUL_Decrease, string BaseSegmentGUID, string LayerType, ref double Remaining_FaceAmountUL_Decrease)
		{
			// Local code values that the logic compares against codes stored in the collections.
			// The branches below use LayerType_Indexed and LayerType_Exempt, the
			// LayerAlreadyIssuedThisYear codes, StringNA, CommonZero (0.0) and CommonZeroAsInt
			// (0), which serves as a list index.
			var DoubleMaxValue = AsHelper.ToDouble(999999999999L);
			var CommonZeroAsInteger = AsHelper.ToInt(1);
			var CommonOneAsDouble = AsHelper.ToDouble((Object)(1));
			var CommonZero = AsHelper.ToDouble((Object)(0));
			var CommonZeroAsInt = AsHelper.ToInt(0);
			var CommonNegOneAsInt = AsHelper.ToInt(-1);
			var CommonNegOneAsDouble = AsHelper.ToDouble((Object)((-1)));
			var CommonStringChecked = Convert.ToString("CHECKED");
			var CommonStringUnChecked = Convert.ToString("UNCHECKED");
			var CommonTrue = AsHelper.ToBool(true);
			var CommonFalse = AsHelper.ToBool(false);
			var LayerAlreadyIssuedThisYear_Yes = Convert.ToString("01");
			var LayerAlreadyIssuedThisYear_No = Convert.ToString("00");
			var Zero = AsHelper.ToInt(1);
			var Issueage0 = AsHelper.ToInt(0);
			var StringNA = Convert.ToString("NA");
			var DoubleConstantValue = AsHelper.ToDouble((Object)(3.141592));
			var CommonTwoAsInt = AsHelper.ToInt(2);
			var LayerType_Indexed = Convert.ToString("01");
			var LayerType_Exempt = Convert.ToString("02");
			var APPR_FaceChange_CorridorPortion_SUPPL = Convert.ToString("01");
			var APPR_FaceChange_BaseContractPortion_SUPPL = Convert.ToString("02");
			var AttributeToBaseRider_Base = Convert.ToString("01");
			var AttributeToBaseRider_Rider = Convert.ToString("03");
			var SelectedNPRMethodType_ULRuleForExempt = Convert.ToString("01");
			var SelectedNPRMethodType_TableBasedForExempt = Convert.ToString("12");
			var TableOTerm_10 = Convert.ToString("T10");
			var TableOTerm_10RPB = Convert.ToString("T10RPB");
			var TableOTerm_15 = Convert.ToString("T15");
			var TableOTerm_20 = Convert.ToString("T20");
			var TableOTerm_30 = Convert.ToString("T30");
			var ULSecondaryGuarantee_Shadow = Convert.ToString("01");
			var ULSecondaryGuarantee_ExtPayout = Convert.ToString("02");
			var ULSecondaryGuarantee_LapseSupp = Convert.ToString("03");
			var CSVAppliedToPremium_No = Convert.ToString("01");
			var CSVAppliedToPremium_Closed = Convert.ToString("03");
			var CSVAppliedToPremium_Yes = Convert.ToString("02");
			var BonusProcessing_EquitableWithVet = Convert.ToString("04");
			var FinancialVariableType37 = Convert.ToString("37");
			var SecondaryTermFundMethodType_NoSecondaryTermFunding = Convert.ToString("01");
			var FinancialVariableType_35 = Convert.ToString("35");
			var FinancialVariableType_20 = Convert.ToString("20");
			var FinancialVariableType_7 = Convert.ToString("07");
			var MinimumIndexRate_NotApplicable = Convert.ToString("00");
			var GroupVitality_Vital = Convert.ToString("01");
			var GroupVitality_NonVital = Convert.ToString("02");
			var Gender_Male = Convert.ToString("01");
			var Gender_Female = Convert.ToString("02");
			var Gender_Unisex = Convert.ToString("00");
			var PremiumBasis_Composite = Convert.ToString("11");
			var PremiumBasis_Smoker = Convert.ToString("10");
			var GuarUnderwritingClassCodeForMainRider_79 = Convert.ToString("79");
			var SelectedOption_S01 = Convert.ToString("01");
			var SelectedOption_S04 = Convert.ToString("04");
			var TaxStateCode_TX = Convert.ToString("71");
			var NYTonTermType_NYInforce_WithOutIUL = Convert.ToString("34");
			var CoverageTypeForMainProduct_Gen = Convert.ToString("01");
			var CoverageTypeForMainProduct_Closed = Convert.ToString("02");
			var CoverageTypeForMainProduct_DBD = Convert.ToString("03");
			var SelectedNPRMethodType_CLoveV = Convert.ToString("04");
			var SelectedNPRMethodType_ULRule = Convert.ToString("01");
			var SelectedNPRMethodType_TableBased = Convert.ToString("02");
			var UltimaTableLegacy_WithOutIUL = Convert.ToString("34");
			var UltimaTableLegacy_CSO80_Smoker = Convert.ToString("300");
			var UltimaTableLegacy_NYWithIUL = Convert.ToString("341");
			var UltimaTableLegacy_CSO80_NonSmoker = Convert.ToString("301");
			var UltimaTable_WithOutIUL = Convert.ToString("340");
			var UltimaTable_CSO2001_Smoker = Convert.ToString("700");
			var UltimaTable_CSO2001_NonSmoker = Convert.ToString("701");
			var UltimaTable3401 = Convert.ToString("3401");
			var UltimaTable3402 = Convert.ToString("3402");
			var UltimaTable3403 = Convert.ToString("3403");
			var GuarUnderwritingClassCodeForMainRider_131 = Convert.ToString("131");
			var GuarUnderwritingClassCodeForMainRider_137 = Convert.ToString("137");
			var GuarUnderwritingClassCodeForMainRider_520 = Convert.ToString("520");
			var GuarUnderwritingClassCodeForMainRider_530 = Convert.ToString("530");
			var GuarUnderwritingClassCodeForMainRider_700 = Convert.ToString("700");
			var GuarUnderwritingClassCodeForMainRider_701 = Convert.ToString("701");
			var UWProcessingEdition_2017CSO = Convert.ToString("01");
			var UWProcessingEdition_2001CSOHVIL = Convert.ToString("02");
			var UnderwritingClass_Preferred_Plus_NonSmoker = Convert.ToString("01");
			var UnderwritingClass_Preferred_NonSmoker = Convert.ToString("02");
			var UnderwritingClass_Standard_Plus_NonSmoker = Convert.ToString("03");
			var UnderwritingClass_Standard_NonSmoker = Convert.ToString("01");
			var UnderwritingClass_Standard_Tobacco = Convert.ToString("02");
			var TobaccoPremiumBasis_NonSmoker = Convert.ToString("01");
			var TobaccoPremiumBasis_Preferred_Tobacco = Convert.ToString("02");
			var TobaccoPremiumBasis_Standard_Plus_Tobacco = Convert.ToString("03");
			var TobaccoPremiumBasis_Rated_Tobacco = Convert.ToString("04");
			var TobaccoPremiumBasis_Rated_NonSmoker = Convert.ToString("05");
			var State_Texas = Convert.ToString("01");
			var State_VT_PT = Convert.ToString("02");
			var State_MN = Convert.ToString("03");
			var State_VT_NoPT = Convert.ToString("04");
			var TriggerKeyName_PolicyYear = Convert.ToString("22");
			var TriggerKeyName_NYTonRelevantForTrigger = Convert.ToString("34");
			var TriggerKeyName_SpecAmountChange = Convert.ToString("75");
			var TriggerKeyName_UnderwritingClassCodeChange = Convert.ToString("76");
			var TriggerKeyName_ResetUnderwritingClassCode = Convert.ToString("77");
			var TriggerKeyName_UnderwritingClassChangeAFR = Convert.ToString("78");
			var MortalityTableSet_2017CSO = Convert.ToString("08");
			var MortalityTableSet_CSOR = Convert.ToString("80");
			var JuvenilesConsistent_False = Convert.ToString("01");
			var JuvenilesConsistent_True = Convert.ToString("02");
			var i = AsHelper.ToInt(3);
			var False_Set = AsHelper.ToInt(1);
			var FirstMecTransitionAttempt = AsHelper.ToInt(2);
			// illusYear sets how many leading entries are dropped from the yearly source arrays.
			// It also sets how many zeros are put in front of a new layer's NPR array, so that
			// both line up with the current illustration year.
			var illusYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
			var YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearsToIllustrateKey"));
			var FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
			var MortalityDataCollection = (Dictionary<string, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "MortalityDataCollectionKey");
			var NPRCalculationRulesMap = (Dictionary<string, Object>)AsHelper.ItemAtIndex(MortalityDataCollection, "NPRCalculationRulesMapKey");
			var ULProductCalculationRulesMap = (Dictionary<string, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
			var SegmentsDataCollection = (Dictionary<string, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
			// A LayerType of "02" gives "Exempt" and "01" gives "Indexed". Any other code leaves
			// the prefix empty, so the keys become, for example, "LayersFaceAmountArray_" followed
			// by the GUID.
			var layerTypeVar = "";
			if (LayerType == LayerType_Exempt)
			{
				layerTypeVar = Convert.ToString("Exempt");
			}
			if (LayerType == LayerType_Indexed)
			{
				layerTypeVar = Convert.ToString("Indexed");
			}
			// The four per-layer lists are parallel, oldest layer first, so index n in each
			// describes the same layer. Every append and every removal below touches all four at
			// the same index.
			var KeyNameForFaceAmountArray = layerTypeVar + "LayersFaceAmountArray_" + BaseSegmentGUID;
			var EnforceMinimumCSVIfAnyForSegment = new List<double?>(AsHelper.ToInt(0));
			EnforceMinimumCSVIfAnyForSegment.AddRange(Enumerable.Repeat<double?>(new Nullable<double>(CommonZero), AsHelper.ToInt(0)));
			// The empty list built just before is replaced at once by the list stored under the
			// key. The final write-back stores whichever list object this variable holds at the
			// end.
			EnforceMinimumCSVIfAnyForSegment = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, KeyNameForFaceAmountArray);
			var KeyNameForRunningNPRRate = layerTypeVar + "LayersRunningNPRRateArray_" + BaseSegmentGUID;
			var COIYearlyChargeArray = new List<double?>(AsHelper.ToInt(0));
			COIYearlyChargeArray.AddRange(Enumerable.Repeat<double?>(new Nullable<double>(CommonZero), AsHelper.ToInt(0)));
			COIYearlyChargeArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, KeyNameForRunningNPRRate);
			var KeyNameForIssueAges = layerTypeVar + "LayersIssueAgeArray_" + BaseSegmentGUID;
			var LayersIssueAgeYearlyArray = new List<int?>(AsHelper.ToInt(0));
			LayersIssueAgeYearlyArray.AddRange(Enumerable.Repeat<int?>(new Nullable<int>(CommonZeroAsInt), AsHelper.ToInt(0)));
			LayersIssueAgeYearlyArray = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, KeyNameForIssueAges);
			var KeyNameForDurations = layerTypeVar + "LayersDurationArray_" + BaseSegmentGUID;
			var LayersDurationYearlyArray = new List<int?>(AsHelper.ToInt(0));
			LayersDurationYearlyArray.AddRange(Enumerable.Repeat<int?>(new Nullable<int>(CommonZeroAsInt), AsHelper.ToInt(0)));
			LayersDurationYearlyArray = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, KeyNameForDurations);
			var KeyNameLayerAlreadyIssuedThisYear = layerTypeVar + "LayerAlreadyIssuedThisYear_" + BaseSegmentGUID;
			// The flag is expected to be "01" (a layer already opened this year) or "00". Any
			// other value matches neither increase branch, so the increase is then ignored.
			var LayerAlreadyIssuedThisYear = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyNameLayerAlreadyIssuedThisYear));
			/////Section FaceAmountUL_Increase - Start!!!
			if (FaceAmountUL_Increase > CommonZero && LayerAlreadyIssuedThisYear == LayerAlreadyIssuedThisYear_Yes)
			{
				var SizeofLayersArray = EnforceMinimumCSVIfAnyForSegment.Count;
				var CurrentLayerFaceAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(EnforceMinimumCSVIfAnyForSegment, SizeofLayersArray - 1));
				CurrentLayerFaceAmt = CurrentLayerFaceAmt + FaceAmountUL_Increase;
				EnforceMinimumCSVIfAnyForSegment[SizeofLayersArray - 1] = CurrentLayerFaceAmt;
			}
			// The first increase of the year opens a new layer and sets the flag, so further
			// increases this year merge into this layer.
			if (FaceAmountUL_Increase > CommonZero && LayerAlreadyIssuedThisYear == LayerAlreadyIssuedThisYear_No)
			{
				LayerAlreadyIssuedThisYear = LayerAlreadyIssuedThisYear_Yes;
				// The new face is rounded to two decimals. The matching running NPR rate starts at
				// 0, and the layer duration starts at 0 a few lines below.
				var newFaceAmount = AsHelper.ToDouble(AsHelper.Round(FaceAmountUL_Increase, 2));
				EnforceMinimumCSVIfAnyForSegment.Add(new Nullable<double>(newFaceAmount));
				COIYearlyChargeArray.Add(new Nullable<double>(CommonZero));
				var layerupLayersCount = EnforceMinimumCSVIfAnyForSegment.Count;
				var keyNameForEffIssueAge = "EffIssueAge_" + BaseSegmentGUID;
				var effIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, keyNameForEffIssueAge));
				var keyNameForSegYear = "SegmentYear_" + BaseSegmentGUID;
				var segYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, keyNameForSegYear));
				// The attained age is the effective issue age plus the segment year, for example
				// 40 + 5 = 45. It becomes the new layer's issue age and the starting age of its
				// NPR projection.
				var sumOfIssueAgeAndYear = effIssueAge + segYear;
				var adjSumOfIssueAgeAndYear = sumOfIssueAgeAndYear;
				LayersIssueAgeYearlyArray.Add(new Nullable<int>(adjSumOfIssueAgeAndYear));
				LayersDurationYearlyArray.Add(new Nullable<int>(CommonZeroAsInt));
				var KeyNameForEffGender = "EffGender_" + BaseSegmentGUID;
				var EffGender = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyNameForEffGender));
				var KeyNameForEffPremiumBasis = "EffTobaccoPremiumBasis_" + BaseSegmentGUID;
				var EffPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyNameForEffPremiumBasis));
				var keyNameForExemptCOIArray = "ExemptCOIRateArray_" + BaseSegmentGUID;
				var OnePeriodCOICharge = new List<double?>(AsHelper.ToInt(0));
				OnePeriodCOICharge.AddRange(Enumerable.Repeat<double?>(new Nullable<double>(CommonZero), AsHelper.ToInt(0)));
				// The exempt COI rate array is cloned before trimming, so the stored segment array
				// keeps its full length.
				OnePeriodCOICharge = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyNameForExemptCOIArray);
				var PermTableRating = AsHelper.DeepClone(OnePeriodCOICharge);
				var keyNameForEffPermTableRating = "EffPermTableRating_" + BaseSegmentGUID;
				var EffPermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, keyNameForEffPermTableRating));
				var YearByYear_NumOfMortTableRatingDaysYearlyArray = new List<int?>(AsHelper.ToInt(0));
				YearByYear_NumOfMortTableRatingDaysYearlyArray.AddRange(Enumerable.Repeat<int?>(new Nullable<int>(0), AsHelper.ToInt(0)));
				YearByYear_NumOfMortTableRatingDaysYearlyArray = (List<int?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearDurationYearlyArrayKey");
				var MortTableRatingDurationYearlyArray = AsHelper.DeepClone(YearByYear_NumOfMortTableRatingDaysYearlyArray);
				var keyNameForSegmentActiveTriggerArray = "SegmentActiveTriggerArray_" + BaseSegmentGUID;
				var SegmentActiveTriggerArray = new List<int?>(AsHelper.ToInt(0));
				SegmentActiveTriggerArray.AddRange(Enumerable.Repeat<int?>(new Nullable<int>(0), AsHelper.ToInt(0)));
				SegmentActiveTriggerArray = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyNameForSegmentActiveTriggerArray);
				var AdjustedSegmentActiveTriggerArray = AsHelper.DeepClone(SegmentActiveTriggerArray);
				// The mortality tables are selected by the segment's effective gender and tobacco
				// premium basis codes.
				var keyName_MortalityTableCollection = "MortalityTableCollection_" + EffGender + "_" + EffPremiumBasis;
				var MortalityTableCollection = (Dictionary<string, Object>)AsHelper.ItemAtIndex(MortalityDataCollection, keyName_MortalityTableCollection);
				var PreferredUpperLimit = AsHelper.ToInt(999);
				var k = 0;
				// Each pass removes index 0 from the three clones, so afterwards they begin at the
				// current illustration year. For example, illusYear 3 drops the entries for years
				// 0, 1 and 2.
				for (; k < illusYear; k++)
				{
					MortTableRatingDurationYearlyArray = AsHelper.DeepClone(MortTableRatingDurationYearlyArray);
					AsHelper.RemoveItems(MortTableRatingDurationYearlyArray, new List<int>() { CommonZeroAsInt });
					AdjustedSegmentActiveTriggerArray = AsHelper.DeepClone(AdjustedSegmentActiveTriggerArray);
					AsHelper.RemoveItems(AdjustedSegmentActiveTriggerArray, new List<int>() { CommonZeroAsInt });
					PermTableRating = AsHelper.DeepClone(PermTableRating);
					AsHelper.RemoveItems(PermTableRating, new List<int>() { CommonZeroAsInt });
				}
				AsHelper.Resize(ref MortTableRatingDurationYearlyArray, AsHelper.GetMinLength(new IList[] { MortTableRatingDurationYearlyArray }));
				// The remaining durations are rebased by illusYear, so a stored value of 5 with
				// illusYear 3 becomes 2.
				for (var yearId = 0; yearId < MortTableRatingDurationYearlyArray.Count; yearId++)
				{
					MortTableRatingDurationYearlyArray[yearId] = new Nullable<int>(MortTableRatingDurationYearlyArray[yearId].Value - illusYear);
				}
				// With attained age 45, the rate list is pre-filled with 116 − 45 = 71 zeros, and
				// 100 − 45 = 55 is passed as the limit for the running NPR array.
				var projectionDuration = 116 - sumOfIssueAgeAndYear;
				var limitforRunningNPRArrayDeclaration = 100 - sumOfIssueAgeAndYear;
				var CalculatedNPRPeriodicRate = new List<double?>(AsHelper.ToInt(projectionDuration));
				CalculatedNPRPeriodicRate.AddRange(Enumerable.Repeat<double?>(new Nullable<double>(CommonZero), AsHelper.ToInt(projectionDuration)));
				// The rates are written into CalculatedNPRPeriodicRate through the ref argument,
				// and that list is what the rest of the method uses.
				var ansNPRSegment = Function_ULIllustrationGetNPRRateArray.Execute(illusCtx, CommonZeroAsInt, limitforRunningNPRArrayDeclaration, sumOfIssueAgeAndYear, PreferredUpperLimit, EffPermTableRating, NPRCalculationRulesMap, ULProductCalculationRulesMap, MortalityTableCollection, MortTableRatingDurationYearlyArray, AdjustedSegmentActiveTriggerArray, PermTableRating, ref CalculatedNPRPeriodicRate);
				var JuvenileIssueAgeLimitFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
				// When the attained age is below the product's juvenile issue age limit, a second
				// NPR array is computed on a juvenile tobacco basis. Its early entries then
				// replace those of the standard array.
				if (sumOfIssueAgeAndYear < JuvenileIssueAgeLimitFromMap)
				{
					var keyNameForJuvenileCOIArrayInc = "JuvenileExemptCOIRateArray_" + BaseSegmentGUID;
					var JuvenileExemptCOIRateArray = new List<double?>(AsHelper.ToInt(0));
					JuvenileExemptCOIRateArray.AddRange(Enumerable.Repeat<double?>(new Nullable<double>(CommonZero), AsHelper.ToInt(0)));
					JuvenileExemptCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyNameForJuvenileCOIArrayInc);
					var JuvenileTobaccoPremiumBasisToUse = AsHelper.DeepClone(JuvenileExemptCOIRateArray);
					var illusYear1a = 0;
					// The juvenile COI clone is shifted to the current year the same way as the
					// other yearly arrays above.
					for (; illusYear1a < illusYear; illusYear1a++)
					{
						JuvenileTobaccoPremiumBasisToUse = AsHelper.DeepClone(JuvenileTobaccoPremiumBasisToUse);
						AsHelper.RemoveItems(JuvenileTobaccoPremiumBasisToUse, new List<int>() { CommonZeroAsInt });
					}
					var BaseJuvenileTobacco = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey"));
					var BaseJuvenileAttainedAgeLimit = 0;
					// The juvenile tobacco basis and its attained age limit come from the segment
					// collection unless that basis is "NA".
					if (BaseJuvenileTobacco != StringNA)
					{
						BaseJuvenileAttainedAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForNPRKey"));
					}
					// When the basis is "NA", both values are taken instead from this segment's
					// own calculation rules map.
					if (BaseJuvenileTobacco == StringNA)
					{
						var KeyNameForULSegmentCalculationRulesMap = "ULSegmentCalculationRulesMap_" + BaseSegmentGUID;
						var ULSegmentCalculationRulesMapCollector = (Dictionary<string, Object>)AsHelper.ItemAtIndex(SegmentsDataCollection, KeyNameForULSegmentCalculationRulesMap);
						BaseJuvenileTobacco = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMapCollector, "JuvenileTobaccoForNPRFromMap"));
						BaseJuvenileAttainedAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMapCollector, "JuvenileAttainedAgeLimitForNPRFromMap"));
					}
					var CalculatedJuvenileNPRPeriodicRate = new List<double?>(AsHelper.ToInt(projectionDuration));
					CalculatedJuvenileNPRPeriodicRate.AddRange(Enumerable.Repeat<double?>(new Nullable<double>(CommonZero), AsHelper.ToInt(projectionDuration)));
					var MortalityTableCollectionForJuvenile = (Dictionary<string, Object>)AsHelper.ItemAtIndex(MortalityDataCollection, "MortalityTableCollection_" + EffGender + "_" + BaseJuvenileTobacco);
					var ansNPRSegmentJuvenile = Function_ULIllustrationGetNPRRateArray.Execute(illusCtx, CommonZeroAsInt, limitforRunningNPRArrayDeclaration, sumOfIssueAgeAndYear, PreferredUpperLimit, EffPermTableRating, NPRCalculationRulesMap, ULProductCalculationRulesMap, MortalityTableCollectionForJuvenile, MortTableRatingDurationYearlyArray, AdjustedSegmentActiveTriggerArray, JuvenileTobaccoPremiumBasisToUse, ref CalculatedJuvenileNPRPeriodicRate);
					// The number of entries to overwrite is the juvenile age limit minus the
					// attained age minus 1. For example, a limit of 18 with attained age 10
					// replaces indices 0 to 6, and a zero or negative count replaces nothing.
					var JuvenileIssueAgeLimitFromMap1 = BaseJuvenileAttainedAgeLimit - sumOfIssueAgeAndYear - 1;
					var blendingLoop = 0;
					for (; blendingLoop < JuvenileIssueAgeLimitFromMap1; blendingLoop++)
					{
						var blendingCountVar = blendingLoop;
						var haveToRetainNPRValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(CalculatedJuvenileNPRPeriodicRate, blendingCountVar));
						CalculatedNPRPeriodicRate[blendingCountVar] = new Nullable<double>(haveToRetainNPRValue);
					}
				}
				var projectionDurationLayer = 0;
				// Inserting illusYear zeros at the front makes the index equal the illustration
				// year. For example, with illusYear 3, indices 0 to 2 are 0 and the layer's first
				// rate sits at index 3.
				for (; projectionDurationLayer < illusYear; projectionDurationLayer++)
				{
					CalculatedNPRPeriodicRate = AsHelper.DeepClone(CalculatedNPRPeriodicRate);
					AsHelper.InsertItemAt(CalculatedNPRPeriodicRate, CommonZeroAsInt, CommonZero);
				}
				// The key uses the layer count after the append, which is the 1-based number of
				// the new layer, so a third layer is stored under "_Layer_3".
				var KeyNameForLayerNPRRateArray = layerTypeVar + "NPRRateArray_" + BaseSegmentGUID + "_Layer_" + AsHelper.ToText(layerupLayersCount);
				AsHelper.CollectionSetValue(SegmentsDataCollection, KeyNameForLayerNPRRateArray, CalculatedNPRPeriodicRate);
			}
			/////Section FaceAmountUL_Increase - End!!!
			/////Section FaceAmountUL_Decrease - Start!!!
			if (FaceAmountUL_Decrease > CommonZero)
			{
				Remaining_FaceAmountUL_Decrease = FaceAmountUL_Decrease;
				var totCount = EnforceMinimumCSVIfAnyForSegment.Count;
				double CurrDecrease = 0;
				var k = 0;
				// The loop walks backwards, and each removal at kForReverse drops the current
				// tail, so the next lower index is still valid on the following pass.
				for (; k < totCount; k++)
				{
					var kForReverse = totCount - 1 - k;
					var FaceAmtIndividual = AsHelper.ToDouble(AsHelper.ItemAtIndex(EnforceMinimumCSVIfAnyForSegment, kForReverse));
					// An exact match removes the layer. For example, layers [100000, 50000, 30000]
					// with a decrease of 60000 remove the 30000 layer, then cut 50000 to 20000,
					// leaving [100000, 20000].
					if (Remaining_FaceAmountUL_Decrease >= FaceAmtIndividual)
					{
						CurrDecrease = FaceAmtIndividual;
						EnforceMinimumCSVIfAnyForSegment = AsHelper.DeepClone(EnforceMinimumCSVIfAnyForSegment);
						AsHelper.RemoveItems(EnforceMinimumCSVIfAnyForSegment, new List<int>() { kForReverse });
						COIYearlyChargeArray = AsHelper.DeepClone(COIYearlyChargeArray);
						AsHelper.RemoveItems(COIYearlyChargeArray, new List<int>() { kForReverse });
						LayersIssueAgeYearlyArray = AsHelper.DeepClone(LayersIssueAgeYearlyArray);
						AsHelper.RemoveItems(LayersIssueAgeYearlyArray, new List<int>() { kForReverse });
						LayersDurationYearlyArray = AsHelper.DeepClone(LayersDurationYearlyArray);
						AsHelper.RemoveItems(LayersDurationYearlyArray, new List<int>() { kForReverse });
					}
					// After the branch above, Remaining still holds its old value, so this test
					// sees the same amount as before and both branches cannot run for one layer.
					if (Remaining_FaceAmountUL_Decrease < FaceAmtIndividual)
					{
						FaceAmtIndividual = FaceAmtIndividual - Remaining_FaceAmountUL_Decrease;
						CurrDecrease = Remaining_FaceAmountUL_Decrease;
						EnforceMinimumCSVIfAnyForSegment[kForReverse] = new Nullable<double>(FaceAmtIndividual);
					}
					Remaining_FaceAmountUL_Decrease = Remaining_FaceAmountUL_Decrease - CurrDecrease;
					// The loop stops once the whole decrease is absorbed. If the decrease exceeds
					// the total of all layers, every layer is removed and the shortfall is left in
					// the ref parameter.
					if (Remaining_FaceAmountUL_Decrease == CommonZero)
					{
						break;
					}
				}
			}
			/////Section FaceAmountUL_Decrease - End!!!
			AsHelper.CollectionSetValue(SegmentsDataCollection, KeyNameLayerAlreadyIssuedThisYear, LayerAlreadyIssuedThisYear);
			AsHelper.CollectionSetValue(SegmentsDataCollection, KeyNameForFaceAmountArray, EnforceMinimumCSVIfAnyForSegment);
			AsHelper.CollectionSetValue(SegmentsDataCollection, KeyNameForRunningNPRRate, COIYearlyChargeArray);
			AsHelper.CollectionSetValue(SegmentsDataCollection, KeyNameForIssueAges, LayersIssueAgeYearlyArray);
			AsHelper.CollectionSetValue(SegmentsDataCollection, KeyNameForDurations, LayersDurationYearlyArray);
			// The updated segment collection is stored back into the scenario, and the same
			// scenario dictionary is returned to the caller.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollection);
			return ScenarioDataCollection;
		}
		/// <summary>
		/// The helper is resolved once from the Ninject kernel when the class is initialised and is
		/// shared by every call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	}
}
