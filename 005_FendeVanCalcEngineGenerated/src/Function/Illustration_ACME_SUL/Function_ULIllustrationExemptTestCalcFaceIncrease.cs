/*
 * Adjusts the exempt-test results for the current illustration month. This happens when that
 * month's tax-exempt strategy is not "01" and the exempt-test gain in fund value falls short of
 * the service account net of premium tax. In that case it temporarily raises FundValueKey by that
 * net amount and reruns the exempt test calculation, plus the 250 percent test when the
 * RedatedETPs flag is false. It then keeps the larger fund value with its matching face, and
 * spreads the face increase over base segments with status "01" in proportion to their amounts.
 * FundValueKey and AccumulationFundValueKey are restored afterwards.
 */
using FendeVan.Engine.Library;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Linq;
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{ static public class Function_ULIllustrationExemptTestCalcFaceIncrease
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by every
		/// call of Execute.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// ScenarioDataCollection must hold the input arrays, illustration month, redated flag,
		/// fund values, service account, premium tax rate, face and segment entries read below.
		/// OutputArraysCollection is only passed on to the 250 percent test. The collection
		/// returned may be the instance handed back by the called tests rather than the one passed
		/// in, so callers should keep the return value.
		/// </summary>
		static public Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection, Dictionary<string, object> OutputArraysCollection)
		{
			double dTestVariable = 0;
			int iTestVariable = 0;
			double dStatementStatusCode_Done = 0;
			double dNo = 0;
			int iImmaterial = 0;
			int iNoChangeYet = 0;
			double dDeletedIndicator = 0;
			string sChecked = string.Empty;
			string sUnchecked = string.Empty;
			bool bChecked = false;
			bool bUnchecked = false;
			string sLowIssueAgeVariableName = string.Empty;
			string sHighIssueAgeVariableName = string.Empty;
			int iLowIssueAge = 0;
			int iHighIssueAge = 0;
			string sNA = string.Empty;
			double dPpiTestVariable = 0;
			int iDecimalPlacesTestVariable = 0;
			string sK = string.Empty;
			string sK1 = string.Empty;
			string sK2 = string.Empty;
			string sK3 = string.Empty;
			string sK4 = string.Empty;
			string sK5 = string.Empty;
			string sK6 = string.Empty;
			string sK7 = string.Empty;
			string sK8 = string.Empty;
			string sK9 = string.Empty;
			string sK10 = string.Empty;
			string sK11 = string.Empty;
			string sK12 = string.Empty;
			string sK13 = string.Empty;
			string sTOONonSmokerMaleIssueAge2To80UNBND = string.Empty;
			string sTOONonSmokerFemaleIssueAge2To80UNBND = string.Empty;
			string sCURRNonSmokerMaleArrayCurrentIssueAge2To72UNBND = string.Empty;
			string sCURRNonSmokerMaleArrayNewActivityIssueAge2To72UNBND = string.Empty;
			string sCURRNonSmokerFemaleArrayCurrentIssueAge2To72UNBND = string.Empty;
			string sCURRNonSmokerFemaleArrayNewActivityIssueAge2To72UNBND = string.Empty;
			string sALNonSmokerMaleIssueAge79To120UNBND = string.Empty;
			string sALNonSmokerFemaleIssueAge79To120UNBND = string.Empty;
			string sALNonSmokerMaleDuration2IssueAge2To72UNBND = string.Empty;
			string sALNonSmokerFemaleDuration2IssueAge2To72UNBND = string.Empty;
			string sTOODTCMaleIssueAge2To80UNBND = string.Empty;
			string sTOODTCFemaleIssueAge2To80UNBND = string.Empty;
			string sALDTCMaleIssueAge79To120UNBND = string.Empty;
			string sALDTCFemaleIssueAge79To120UNBND = string.Empty;
			string sIllusnVersionStatusCode_InProcess = string.Empty;
			string sIllusnVersionStatusCode_PreIllus = string.Empty;
			string sIllusnVersionStatusCode_PreInforceIllus = string.Empty;
			string sIllusnVersionStatusCode_Inforce = string.Empty;
			string sIllusnVersionStatusCode_Illus10 = string.Empty;
			string sIllusnVersionStatusCode_Illus12 = string.Empty;
			string sIllusnVersionStatusCode_CurrScale = string.Empty;
			string sIllusnVersionStatusCode_AllowScale = string.Empty;
			string sIllusnVersionStatusCode_T10 = string.Empty;
			string sIllusnVersionStatusCode_T10RPB = string.Empty;
			string sIllusnVersionStatusCode_T15 = string.Empty;
			string sIllusnVersionStatusCode_T20 = string.Empty;
			string sIllusnVersionStatusCode_T30 = string.Empty;
			string sIllusnVersionStatusCode_ICSRates = string.Empty;
			string sIllusnVersionStatusCode_INOGuaranteedCOI = string.Empty;
			string sIllusnVersionStatusCode_INOGuaranteedExpenses = string.Empty;
			string sIllusnVersionStatusCode_INOGuaranteedReserves = string.Empty;
			string sIllusnVersionStatusCode_Reins = string.Empty;
			string sIllusnVersionStatusCode_INOCurrent = string.Empty;
			string sIllusnVersionStatusCode_INOCurrCOIScale = string.Empty;
			string sIllusnVersionStatusCode_INOAllowScale = string.Empty;
			string sIllusnVersionStatusCode_INOACBAllocFactors = string.Empty;
			string sIllusnVersionStatusCode_INOFNLAllocFactors = string.Empty;
			string sIllusnVersionStatusCode_ULProductCalculationRules = string.Empty;
			string sIllusnVersionStatusCode_ULModifiedGuaranteedCOIsPerThousand = string.Empty;
			string sIllusnVersionStatusCode_ULModifiedGuaranteedCOIRates = string.Empty;
			string sIllusnVersionStatusCode_ULSevenPayLevelPremiumRates = string.Empty;
			string sIllusnVersionStatusCode_ULStateRegulatoryTestRates = string.Empty;
			string sIllusnVersionStatusCode_MORTBSMaleClass = string.Empty;
			string sIllusnVersionStatusCode_MORTBSFemaleClass = string.Empty;
			string sIllusnVersionStatusCode_MORTBSUNLMaleClass = string.Empty;
			string sIllusnVersionStatusCode_MORTBSUNLFemaleClass = string.Empty;
			string sIllusnVersionStatusCode_MORTBSAllowScale = string.Empty;
			string sIllusnVersionStatusCode_MORTBSFlatExtra = string.Empty;
			string sIllusnVersionStatusCode_CURRSmokerMaleClass = string.Empty;
			string sIllusnVersionStatusCode_CURRNonSmokerMaleClass = string.Empty;
			string sIllusnVersionStatusCode_CURRSmokerFemaleClass = string.Empty;
			string sIllusnVersionStatusCode_CURRNonSmokerFemaleClass = string.Empty;
			string sIllusnVersionStatusCode_CURRAllowScale = string.Empty;
			string sIllusnVersionStatusCode_ULTableRatingScenarios = string.Empty;
			string sIllusnVersionStatusCode_NUDTCModifications = string.Empty;
			string sAsRateTable_ULModifiedGuaranteedCOIRates = string.Empty;
			string sAsRateTable_ULSevenPayLevelPremiumRates = string.Empty;
			string sAsRateTable_ULStateRegulatoryTestRates = string.Empty;
			string sAsRateTypeTable_TOONonSmokerMaleIssueAge2To80UNBND = string.Empty;
			string sAsRateTypeTable_TOONonSmokerFemaleIssueAge2To80UNBND = string.Empty;
			string sAsRateTypeTable_CURRNonSmokerMaleArrayCurrentIssueAge2To72UNBND = string.Empty;
			string sAsRateTypeTable_CURRNonSmokerMaleArrayNewActivityIssueAge2To72UNBND = string.Empty;
			string sAsRateTypeTable_CURRNonSmokerFemaleArrayCurrentIssueAge2To72UNBND = string.Empty;
			string sAsRateTypeTable_CURRNonSmokerFemaleArrayNewActivityIssueAge2To72UNBND = string.Empty;
			string sAsRateTypeTable_ALNonSmokerMaleIssueAge79To120UNBND = string.Empty;
			string sAsRateTypeTable_ALNonSmokerFemaleIssueAge79To120UNBND = string.Empty;
			string sAsRateTypeTable_ALNonSmokerMaleDuration2IssueAge2To72UNBND = string.Empty;
			string sAsRateTypeTable_ALNonSmokerFemaleDuration2IssueAge2To72UNBND = string.Empty;
			string sAsRateTypeTable_TOODTCMaleIssueAge2To80UNBND = string.Empty;
			string sAsRateTypeTable_TOODTCFemaleIssueAge2To80UNBND = string.Empty;
			string sAsRateTypeTable_ALDTCMaleIssueAge79To120UNBND = string.Empty;
			string sAsRateTypeTable_ALDTCFemaleIssueAge79To120UNBND = string.Empty;
			int iLowIssueAge_ArrayIndex = 0;
			int iHighIssueAge_ArrayIndex = 0;
			int iHighIssueAgeMinusIllustrationYear_ArrayIndex = 0;
			Dictionary<string, object> htInputArraysCollection = new Dictionary<string, object>();
			int iIllustrationYear = 0;
			int iIllustrationMonth = 0;
			int iIllustration_DurationIndex_TestVariable = 0;
			bool bRedatedETPs = false;
			List<string> TaxExemptStrategy_Array = new List<string>(0);
			TaxExemptStrategy_Array.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), 0));
			string sTaxExemptStrategy = string.Empty;
			double dNewFundValue = 0;
			double dExemptTestFundValue = 0;
			double dFundValue = 0;
			double dService_Account = 0;
			double dPremiumTaxRate = 0;
			double dTaxExemptCalculationTest = 0;
			double dMinNewFundValue = 0;
			double dSavedExemptTestNewFundValueResult = 0;
			double dSavedExemptTestNewFaceAmountULResult = 0;
			double dNewFundValue_FV_PreCapped_TrueUpStrategy = 0;
			double dAccumulationFundValue = 0;
			double dSavedFaceAmountULResult = 0;
			double dExemptTestNewFaceAmountULResult = 0;
			double dNewExemptTestFaceAmountUL = 0;
			Dictionary<string, dynamic> segmentsDataCollection = new Dictionary<string, dynamic>();
			List<string> segmentsGUIDArray = new List<string>(0);
			segmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), 0));
			int iSegmentsGUIDArrayCount = 0;
			int npv = 0;
			string sIDPlaceHolder = string.Empty;
			string sSegmentStatusMeta = string.Empty;
			string sSegmentStatusTest = string.Empty;
			string sSegmentAmountMeta = string.Empty;
			double dIndividualSegmentAmount = 0;
			double dSegmentFaceDelta = 0;
			double dNewExemptTestSpecifiedAmount_SegmentScale = 0;
			dTestVariable = Convert.ToDouble(999999999999L);
			iTestVariable = Convert.ToInt32(1);
			dStatementStatusCode_Done = Convert.ToDouble(1);
			dNo = Convert.ToDouble(0);
			iImmaterial = Convert.ToInt32(0);
			iNoChangeYet = Convert.ToInt32(-1);
			dDeletedIndicator = Convert.ToDouble(-1);
			sChecked = Convert.ToString("CHECKED");
			sUnchecked = Convert.ToString("UNCHECKED");
			// bChecked (true) and bUnchecked (false) are the flags passed to the called tests, and
			// bUnchecked is also the value bRedatedETPs is compared with.
			bChecked = Convert.ToBoolean(true);
			bUnchecked = Convert.ToBoolean(false);
			sLowIssueAgeVariableName = Convert.ToString("01");
			sHighIssueAgeVariableName = Convert.ToString("00");
			iLowIssueAge = Convert.ToInt32(1);
			iHighIssueAge = Convert.ToInt32(0);
			sNA = Convert.ToString("NA");
			dPpiTestVariable = Convert.ToDouble(3.141592);
			// All money results below are rounded to these 2 decimal places.
			iDecimalPlacesTestVariable = Convert.ToInt32(2);
			sK = Convert.ToString("01");
			sK1 = Convert.ToString("02");
			sK2 = Convert.ToString("01");
			sK3 = Convert.ToString("02");
			// sK4 holds "01", the segment status whose segments receive a share of the face
			// increase.
			sK4 = Convert.ToString("01");
			sK5 = Convert.ToString("03");
			sK6 = Convert.ToString("01");
			sK7 = Convert.ToString("12");
			sK8 = Convert.ToString("T10");
			sK9 = Convert.ToString("T10RPB");
			sK10 = Convert.ToString("T15");
			sK11 = Convert.ToString("T20");
			sK12 = Convert.ToString("T30");
			sK13 = Convert.ToString("01");
			sTOONonSmokerMaleIssueAge2To80UNBND = Convert.ToString("02");
			sTOONonSmokerFemaleIssueAge2To80UNBND = Convert.ToString("03");
			sCURRNonSmokerMaleArrayCurrentIssueAge2To72UNBND = Convert.ToString("01");
			sCURRNonSmokerMaleArrayNewActivityIssueAge2To72UNBND = Convert.ToString("03");
			sCURRNonSmokerFemaleArrayCurrentIssueAge2To72UNBND = Convert.ToString("02");
			sCURRNonSmokerFemaleArrayNewActivityIssueAge2To72UNBND = Convert.ToString("04");
			sALNonSmokerMaleIssueAge79To120UNBND = Convert.ToString("37");
			sALNonSmokerFemaleIssueAge79To120UNBND = Convert.ToString("01");
			sALNonSmokerMaleDuration2IssueAge2To72UNBND = Convert.ToString("35");
			sALNonSmokerFemaleDuration2IssueAge2To72UNBND = Convert.ToString("20");
			sTOODTCMaleIssueAge2To80UNBND = Convert.ToString("07");
			sTOODTCFemaleIssueAge2To80UNBND = Convert.ToString("00");
			sALDTCMaleIssueAge79To120UNBND = Convert.ToString("01");
			sALDTCFemaleIssueAge79To120UNBND = Convert.ToString("02");
			sIllusnVersionStatusCode_InProcess = Convert.ToString("01");
			sIllusnVersionStatusCode_PreIllus = Convert.ToString("02");
			sIllusnVersionStatusCode_PreInforceIllus = Convert.ToString("00");
			sIllusnVersionStatusCode_Inforce = Convert.ToString("11");
			sIllusnVersionStatusCode_Illus10 = Convert.ToString("10");
			sIllusnVersionStatusCode_Illus12 = Convert.ToString("79");
			sIllusnVersionStatusCode_CurrScale = Convert.ToString("01");
			sIllusnVersionStatusCode_AllowScale = Convert.ToString("04");
			sIllusnVersionStatusCode_T10 = Convert.ToString("71");
			sIllusnVersionStatusCode_T10RPB = Convert.ToString("34");
			sIllusnVersionStatusCode_T15 = Convert.ToString("01");
			sIllusnVersionStatusCode_T20 = Convert.ToString("02");
			sIllusnVersionStatusCode_T30 = Convert.ToString("03");
			sIllusnVersionStatusCode_ICSRates = Convert.ToString("04");
			sIllusnVersionStatusCode_INOGuaranteedCOI = Convert.ToString("01");
			sIllusnVersionStatusCode_INOGuaranteedExpenses = Convert.ToString("02");
			sIllusnVersionStatusCode_INOGuaranteedReserves = Convert.ToString("34");
			sIllusnVersionStatusCode_Reins = Convert.ToString("300");
			sIllusnVersionStatusCode_INOCurrent = Convert.ToString("341");
			sIllusnVersionStatusCode_INOCurrCOIScale = Convert.ToString("301");
			sIllusnVersionStatusCode_INOAllowScale = Convert.ToString("340");
			sIllusnVersionStatusCode_INOACBAllocFactors = Convert.ToString("701");
			sIllusnVersionStatusCode_INOFNLAllocFactors = Convert.ToString("700");
			sIllusnVersionStatusCode_ULProductCalculationRules = Convert.ToString("3401");
			sIllusnVersionStatusCode_ULModifiedGuaranteedCOIsPerThousand = Convert.ToString("3402");
			sIllusnVersionStatusCode_ULModifiedGuaranteedCOIRates = Convert.ToString("3403");
			sIllusnVersionStatusCode_ULSevenPayLevelPremiumRates = Convert.ToString("131");
			sIllusnVersionStatusCode_ULStateRegulatoryTestRates = Convert.ToString("137");
			sIllusnVersionStatusCode_MORTBSMaleClass = Convert.ToString("520");
			sIllusnVersionStatusCode_MORTBSFemaleClass = Convert.ToString("530");
			sIllusnVersionStatusCode_MORTBSUNLMaleClass = Convert.ToString("700");
			sIllusnVersionStatusCode_MORTBSUNLFemaleClass = Convert.ToString("701");
			sIllusnVersionStatusCode_MORTBSAllowScale = Convert.ToString("01");
			sIllusnVersionStatusCode_MORTBSFlatExtra = Convert.ToString("02");
			sIllusnVersionStatusCode_CURRSmokerMaleClass = Convert.ToString("01");
			sIllusnVersionStatusCode_CURRNonSmokerMaleClass = Convert.ToString("02");
			sIllusnVersionStatusCode_CURRSmokerFemaleClass = Convert.ToString("03");
			sIllusnVersionStatusCode_CURRNonSmokerFemaleClass = Convert.ToString("01");
			sIllusnVersionStatusCode_CURRAllowScale = Convert.ToString("02");
			sIllusnVersionStatusCode_ULTableRatingScenarios = Convert.ToString("01");
			sIllusnVersionStatusCode_NUDTCModifications = Convert.ToString("02");
			sAsRateTable_ULModifiedGuaranteedCOIRates = Convert.ToString("03");
			sAsRateTable_ULSevenPayLevelPremiumRates = Convert.ToString("04");
			sAsRateTable_ULStateRegulatoryTestRates = Convert.ToString("05");
			// This "01" is also the tax-exempt strategy value for which the whole adjustment is
			// skipped.
			sAsRateTypeTable_TOONonSmokerMaleIssueAge2To80UNBND = Convert.ToString("01");
			sAsRateTypeTable_TOONonSmokerFemaleIssueAge2To80UNBND = Convert.ToString("02");
			sAsRateTypeTable_CURRNonSmokerMaleArrayCurrentIssueAge2To72UNBND = Convert.ToString("03");
			sAsRateTypeTable_CURRNonSmokerMaleArrayNewActivityIssueAge2To72UNBND = Convert.ToString("04");
			sAsRateTypeTable_CURRNonSmokerFemaleArrayCurrentIssueAge2To72UNBND = Convert.ToString("22");
			sAsRateTypeTable_CURRNonSmokerFemaleArrayNewActivityIssueAge2To72UNBND = Convert.ToString("34");
			sAsRateTypeTable_ALNonSmokerMaleIssueAge79To120UNBND = Convert.ToString("75");
			sAsRateTypeTable_ALNonSmokerFemaleIssueAge79To120UNBND = Convert.ToString("76");
			sAsRateTypeTable_ALNonSmokerMaleDuration2IssueAge2To72UNBND = Convert.ToString("77");
			sAsRateTypeTable_ALNonSmokerFemaleDuration2IssueAge2To72UNBND = Convert.ToString("78");
			sAsRateTypeTable_TOODTCMaleIssueAge2To80UNBND = Convert.ToString("08");
			sAsRateTypeTable_TOODTCFemaleIssueAge2To80UNBND = Convert.ToString("80");
			sAsRateTypeTable_ALDTCMaleIssueAge79To120UNBND = Convert.ToString("01");
			sAsRateTypeTable_ALDTCFemaleIssueAge79To120UNBND = Convert.ToString("02");
			iLowIssueAge_ArrayIndex = Convert.ToInt32(3);
			iHighIssueAge_ArrayIndex = Convert.ToInt32(1);
			iHighIssueAgeMinusIllustrationYear_ArrayIndex = Convert.ToInt32(2);
			htInputArraysCollection = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
			iIllustrationYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
			iIllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
			// Months count from 1 and list indexes from 0, so month 1 reads index 0 and month 12
			// reads index 11.
			iIllustration_DurationIndex_TestVariable = iIllustrationMonth - 1;
			// Read up front; it decides only whether the 250 percent test joins the rerun.
			bRedatedETPs = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "RedatedETPsKey"));
			TaxExemptStrategy_Array = (List<string>)AsHelper.ItemAtIndex(htInputArraysCollection, "TaxExemptStrategyArrayKey");
			// Only the strategy for the current month matters; other months' entries play no part.
			sTaxExemptStrategy = System.Convert.ToString(AsHelper.ItemAtIndex(TaxExemptStrategy_Array, iIllustration_DurationIndex_TestVariable));
			// A strategy of "01" leaves the collection exactly as received; any other value goes
			// on to the shortfall check.
			if (sTaxExemptStrategy != sAsRateTypeTable_TOONonSmokerMaleIssueAge2To80UNBND)
			{
				{ dNewFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey")); }
				{ dExemptTestFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey")); }
				{ dFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey")); }
				{ dService_Account = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey")); }
				{ dPremiumTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey")); }
				dTaxExemptCalculationTest = dNewFundValue - dFundValue;
				dMinNewFundValue = dService_Account * (1 - dPremiumTaxRate);
				// The exempt-test gain in fund value is compared with the service account net of
				// premium tax. A new fund value of 10,500 over a fund value of 10,000 gives 500. A
				// service account of 1,000 at a 0.02 tax rate gives 980, and since 500 < 980 the
				// rerun below happens; a gain of 980 or more skips it.
				if (dTaxExemptCalculationTest < dMinNewFundValue)
				{
					// The current exempt-test results are saved before the rerun overwrites them,
					// so the better of the two outcomes can be chosen afterwards.
					dSavedExemptTestNewFundValueResult = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
					dSavedExemptTestNewFaceAmountULResult = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey"));
					// The fund value is raised by the full net service account amount for the
					// rerun; with the numbers above it becomes 10,000 + 980 = 10,980. This raise
					// is undone at the end.
					dNewFundValue_FV_PreCapped_TrueUpStrategy = dFundValue + (dService_Account * (1 - dPremiumTaxRate));
					AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", dNewFundValue_FV_PreCapped_TrueUpStrategy);
					// Saved before the rerun so that whatever the called tests leave under this
					// key is replaced by this value at the end.
					dAccumulationFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "AccumulationFundValueKey"));
					// Order matters here: the exempt test calculation runs first on the raised
					// fund value, and the 250 percent test then sees its results.
					ScenarioDataCollection = Function_ULIllustrationRunExemptTestCalculation.Execute(illusCtx, bUnchecked, ScenarioDataCollection);
					// The 250 percent test runs only when the RedatedETPs flag read above is
					// false.
					if (bRedatedETPs == bUnchecked)
					{
						ScenarioDataCollection = Function_ULIllustrationRunExemptTest250PercentTest.Execute(illusCtx, bChecked, ScenarioDataCollection, OutputArraysCollection);
					}
					{ dNewFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey")); }
					dSavedFaceAmountULResult = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey"));
					// The face comes from the rerun unless the rerun produced a lower fund value
					// than the saved one; in that case the saved face goes with the saved fund
					// value. On a tie the rerun face is kept.
					if (dNewFundValue < dSavedExemptTestNewFundValueResult)
					{
						dSavedFaceAmountULResult = dSavedExemptTestNewFaceAmountULResult;
					}
					// The fund value written back is the higher of the rerun result and the one
					// saved before the rerun, matching the face chosen above.
					dNewFundValue = Math.Max(dNewFundValue, dSavedExemptTestNewFundValueResult);
					// Both chosen results are rounded to 2 places before they feed the segment
					// spread and are written back.
					dNewFundValue = Convert.ToDouble(AsHelper.Round(dNewFundValue, iDecimalPlacesTestVariable));
					dSavedFaceAmountULResult = Convert.ToDouble(AsHelper.Round(dSavedFaceAmountULResult, iDecimalPlacesTestVariable));
					// This holds the current face from FaceAmountULKey. It is the base the
					// increase is measured from and the starting value of the running total below.
					dExemptTestNewFaceAmountULResult = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
					dNewExemptTestFaceAmountUL = dExemptTestNewFaceAmountULResult;
					// The total face change to spread: a chosen face of 120,000 over a current
					// face of 100,000 gives 20,000. A lower chosen face gives a negative amount,
					// which is spread the same way.
					dNewExemptTestSpecifiedAmount_SegmentScale = Convert.ToDouble(AsHelper.Round(dSavedFaceAmountULResult - dExemptTestNewFaceAmountULResult, iDecimalPlacesTestVariable));
					segmentsDataCollection = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
					// Only base segment GUIDs are walked, and their count is taken once before the
					// loop.
					segmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(segmentsDataCollection, "BaseSegmentsGUIDArrayKey");
					iSegmentsGUIDArrayCount = segmentsGUIDArray.Count;
					for (npv = 0; npv < iSegmentsGUIDArrayCount; npv++)
					{
						sIDPlaceHolder = Convert.ToString(AsHelper.ItemAtIndex(segmentsGUIDArray, npv));
						// Segment entries are looked up by names built from the GUID text, such as
						// SegmentStatusCode_ followed by the GUID.
						sSegmentStatusMeta = "SegmentStatusCode_" + sIDPlaceHolder + "";
						sSegmentStatusTest = Convert.ToString(AsHelper.ItemAtIndex(segmentsDataCollection, sSegmentStatusMeta));
						// Only segments whose status equals "01" receive a share. The others add
						// nothing, so the new face reaches the chosen face only if those segments
						// together equal the current face.
						if (sSegmentStatusTest == sK4)
						{
							sSegmentAmountMeta = "SegmentAmount_" + sIDPlaceHolder + "";
							dIndividualSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsDataCollection, sSegmentAmountMeta));
							// Each share is the increase times this segment's fraction of the
							// current face, rounded to 6 and then 2 places. With segments of
							// 60,000 and 40,000 under a 100,000 face and a 20,000 increase, the
							// shares are 12,000 and 8,000 and the face ends at 120,000. If only
							// the 60,000 segment has status "01", the face ends at 112,000, and
							// rounding per segment can leave the total a few cents off the
							// increase.
							dSegmentFaceDelta = Convert.ToDouble(AsHelper.Round(dNewExemptTestSpecifiedAmount_SegmentScale * dIndividualSegmentAmount / dExemptTestNewFaceAmountULResult, 6));
							dSegmentFaceDelta = Convert.ToDouble(AsHelper.Round(dSegmentFaceDelta, iDecimalPlacesTestVariable));
							// The running face is re-rounded after each addition, so every partial
							// sum stays at 2 decimals.
							dNewExemptTestFaceAmountUL = Convert.ToDouble(AsHelper.Round(dNewExemptTestFaceAmountUL + dSegmentFaceDelta, iDecimalPlacesTestVariable));
						}
					}
					// The fund value and accumulation fund value go back to what they were before
					// the rerun, so the temporary raise does not persist; the rerun's outcome is
					// carried by the exempt-test keys written next.
					AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", dExemptTestFundValue);
					AsHelper.CollectionSetValue(ScenarioDataCollection, "AccumulationFundValueKey", dAccumulationFundValue);
					// The new face includes only the shares of status "01" segments, while the new
					// fund value is the rounded larger of the rerun and saved values.
					AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey", dNewExemptTestFaceAmountUL);
					AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFundValueKey", dNewFundValue);
				}
			}
			// Returned whether or not the adjustment ran; when it did not, this method changed no
			// key.
			return ScenarioDataCollection;
		}

	}
}
