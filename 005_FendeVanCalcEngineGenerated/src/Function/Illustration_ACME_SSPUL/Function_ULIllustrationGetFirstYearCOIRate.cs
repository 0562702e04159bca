/*
 * Reads the first-year cost of insurance rate for the base segment named by a solve request and
 * stores it as that coverage's default COI value in the illustration input. Execute takes the
 * segment data, the primary and secondary base coverage IDs and the juvenile issue age limit from
 * the input collection, and the solve type and target segment GUID from the solve-for collection.
 * Only for two solve types does it read the segment's effective issue age, choose the juvenile or
 * standard per-thousand rate array, and take the array's first entry. The value is written under
 * the primary or secondary default key, whichever coverage ID matches the GUID, and the input
 * collection is returned.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
  public static class Function_ULIllustrationGetFirstYearCOIRate
  {
    /// <summary>
    /// Resolved once, when the class is first used, from the shared Ninject kernel; every call to
    /// Execute then uses this same helper instance.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    /// <summary>
    /// Returns the same IllustrationInputDataCollection instance it was given, after writing at
    /// most two default COI entries into it.
    /// </summary>
    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection, Dictionary<string, object> SolveForDataCollection)
    {
      double Lit999999999999 = 999999999999;
      int Lit1 = 1;
      double LitOne = 1;
      double Lit0 = 0;
      int Lit0_2 = 0;
      int LitMinus1 = -1;
      double LitMinus1_2 = -1;
      string LitStrChecked = "CHECKED";
      string LitStrUnchecked = "UNCHECKED";
      bool LitBooleanTrue = true;
      bool LitBooleanFalse = false;
      string LitProductLevelAttributeFlagY = "01";
      string LitProductLevelAttributeFlagN = "00";
      int LitOneAsInt = 1;
      int LitZeroAsInt = 0;
      string LitStrNotApplicable = "NA";
      double LitPItere = 3.141592D;
      int Lit2 = 2;
      string LitProductLevelCodeVariation_Y = "01";
      string LitProductLevelCodeVariation_N = "02";
      string LitProductLevelPermanentVariationCode_Y = "01";
      string LitProductLevelPermanentVariationCode_N = "02";
      string LitUnitLevelPermanentVariationCode_Y = "01";
      string LitUnitLevelPermanentVariationCode_N = "03";
      string LitUnitLevelCompanionCode_Y = "01";
      string LitUnitLevelCompanionCode_N = "12";
      string LitSubtSegmentOptionName_T10 = "T10";
      string LitSubtSegmentOptionName_T10RPB = "T10RPB";
      string LitSubtSegmentOptionName_T15 = "T15";
      string LitSubtSegmentOptionName_T20 = "T20";
      string LitSubtSegmentOptionName_T30 = "T30";
      string LitValuationClassLY = "01";
      string LitValuationClassNF = "02";
      string LitValuationClassNS01 = "03";
      string LitValCodeLifeYearly = "01";
      string LitValCodeNonforfeitOfSubtermDecreaseNS01 = "03";
      string LitValCodeNonSmokerLife02 = "02";
      string LitValCodeSmokerLife = "04";
      string LitValCode20Year = "37";
      string LitEffMortTableMaleCompositeAgeLast01MultipliedBy90 = "01";
      string LitEffMortTableFemaleCompositeAgeLast01MultipliedBy90 = "35";
      string LitEffExpectedYield20Year = "20";
      string LitEffExpectedYieldLife = "07";
      string LitEffIVFactorSmokerOrNonSmokerFixAt0 = "00";
      string LitClassOfBusinessIndividualLifeShortDuration = "01";
      string LitClassOfBusinessIndividualLifeLongDuration = "02";
      string LitCOBForSpecSybNameIndividualLifeShortDuration = "01";
      string LitCOBForSpecSybNameIndividualLifeLongDuration = "02";
      string LitMethodOfCalcWithIAorWithOutIACompany = "00";
      string LitSybMethCalculatedByCompany = "11";
      string LitSubstdMethSTPRRuleType = "10";
      string LitProdSpecificationCode = "79";
      string LitStandardLiability = "01";
      string LitMinIECashSurrAndPUA = "04";
      string LitLiabilityReserveBasisStatutoryCalculations = "71";
      string LitLiabilitiesReserveBasisDefinition = "34";
      string LitAFTMassAmendStatusInforceInUTAFTContract = "01";
      string LitAFTMassAmendStatusNeededToMarriageOrDeathUTAFT = "02";
      string LitAFTMassAmendStatusFamilyMemberAddedOrDeletedUTAFT = "03";
      string LitAFTMassAmendStatusOtherChangesUTAFT = "04";
      string LitValuationBasisTypeGSVBasis = "01";
      string LitValuationBasisTypeGSVNFBasis = "02";
      string LitLiabilityReserveBasisCode = "34";
      string LitRiskBasisForLifeContingency = "300";
      string LitLiabilityReserveBasisCodeUTAFTBasis = "341";
      string LitRiskBasisForLifeContingencyUTAFTBasis = "301";
      string LitLiabilityReserveBasisCodeUTAFTDeath = "340";
      string LitMinIECashSurrAndPUAUTAFT = "701";
      string LitMinIECashSurrAndPUAUTAFTDeath = "700";
      string LitLiabilityReserveBasisUTAFTBasis = "3401";
      string LitLiabilityReserveBasisUTAFTBasis2 = "3402";
      string LitLiabilityReserveBasisUTAFTMarriage = "3403";
      string LitUTAFTMassAmendStatusCodeGroup131 = "131";
      string LitUTAFTMassAmendStatusCodeGroup137 = "137";
      string LitLiabReserveBasisSCIV = "520";
      string LitLiabReserveBasisLongTermMarketValueAdjBasisSCIV = "530";
      string LitUTAFTAIV600 = "700";
      string LitUTAFTAIV801 = "701";
      string LitWithSpecificationCode79No = "01";
      string LitWithSpecificationCode79Yes = "02";
      string LitJuvenileRateMethodAgeAndDurationOrAge = "01";
      string LitJuvenileRateMethodAgeAndDurationAndAge = "02";
      string LitJuvenileRateMethodAgeAndDurationAndDuration = "03";
      string LitAgeAllowedNotLast = "01";
      string LitAgeAllowedLast = "02";
      string LitIssueStateInsColmsTaxQuestionYesFIPS = "01";
      string LitIssueStateInsColmsTaxQuestionNo = "02";
      string LitIssueStateInsColmsTaxQuestionYesDateTime = "03";
      string LitIssueStateInsColmsTaxQuestionYesDateTimeAndDispalyPercent = "04";
      string LitIssueStateInsColmsTaxQuestionYesDisplayPercent = "05";
      string LitTestStandardCVATMinOfNetTestOption1Stand = "01";
      string LitTestStandardCVATMinOfNetTestOption2StandBeforeCOI = "02";
      string LitTestStandardCVATMinOfNetTestOption3TA = "03";
      string LitTestStandardCVATMinOfNetTestOption4Alterative = "04";
      string LitCVATLEBCalculationEq20 = "22";
      string LitValCodeSmokerOrNonsmokerLifeLDGroup34 = "34";
      string LitValCodeNonSmokerLife75 = "75";
      string LitValCodeNonSmokerLife76 = "76";
      string LitValCodeNonSmokerLife77 = "77";
      string LitValCodeNonSmokerLife78 = "78";
      string LitEffMaleIntRate = "08";
      string LitEffMortTableMaleCompositeAgeLast01MultipliedBy90LDGroup80 = "80";
      string LitSpecAppStateIndicatorCode01 = "01";
      string LitSpecAppStateIndicatorCode02 = "02";
      int Lit3 = 3;
      int Lit1_2 = 1;
      int Lit2_2 = 2;
      // The direct casts here and for the rules map throw InvalidCastException if the stored
      // objects are not Dictionary<string, object>.
      System.Collections.Generic.Dictionary<string, object> ilusSegmentDataCollection = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");
      // Both base coverage IDs are read as strings so they can be compared directly with the
      // target segment GUID.
      var primaryBaseCoverageSegmentID = System.Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PrimaryBaseCoverageIDKey"));
      var secondaryBaseCoverageSegmentID = System.Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SecondaryBaseCoverageIDKey"));
      System.Collections.Generic.Dictionary<string, object> ULProductCalculationRulesMap = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");
      // The limit is an exclusive upper bound for juvenile rates: an issue age below it selects
      // the juvenile array, and an age equal to it uses the standard array.
      var juvenileIssueAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
      var targetSolveType = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
      // The work is done only when the target solve type equals one of the two codes held in
      // LitMinIECashSurrAndPUAUTAFTDeath or LitMinIECashSurrAndPUAUTAFT; for any other solve type
      // the input collection comes back unchanged.
      if(targetSolveType == LitMinIECashSurrAndPUAUTAFTDeath || targetSolveType == LitMinIECashSurrAndPUAUTAFT) {
        var targetSolveBaseSegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveBaseSegmentGUIDKey"));
//If the issue age is less than the juvenile issue age limit, use the juvenile COI rate. Put the first year's COI rate
//into the primary or secondary base coverage's default COI rate value.
        var effIssueAgeName = "EffIssueAge_" + targetSolveBaseSegmentGUID;
        // Per-segment values sit in one flat dictionary, keyed by a prefix plus the segment GUID,
        // so this key and the rate array keys below must use the same GUID text.
        var targetSolveBaseSegmentEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(ilusSegmentDataCollection, effIssueAgeName));
        var coiRatePerThousand = Lit0;
        // This test and the one below are complementary, so exactly one rate source is read. With
        // a limit of 18, an issue age of 18 reads COIRateArray and an age of 17 reads
        // JuvenileCOIRateArray.
        if(targetSolveBaseSegmentEffIssueAge >= juvenileIssueAgeLimit) {
          // The list built here holds no elements and is replaced by the stored array on the next
          // lines.
          var arrCOIRate = new List<double?>(AsHelper.ToInt(Lit0_2)).Concat(Enumerable.Repeat<double?>(Lit0,AsHelper.ToInt(Lit0_2))).ToList();
          var coiRatePerThousandName = "COIRateArray_" + targetSolveBaseSegmentGUID;
          // The stored object must be a List<double?>, otherwise the cast throws; the list itself
          // is read, not copied or modified.
          arrCOIRate = (List<double?>)AsHelper.ItemAtIndex(ilusSegmentDataCollection, coiRatePerThousandName);
          // Index 0 is the first entry of the rate array, and that entry is taken as the
          // first-year rate per thousand.
          coiRatePerThousand = AsHelper.ToDouble(AsHelper.ItemAtIndex(arrCOIRate, Lit0_2));
        }
        if(targetSolveBaseSegmentEffIssueAge < juvenileIssueAgeLimit) {
          // As with the standard array, this empty list is replaced by the stored juvenile array.
          var arrjuvenileCOIRate = new List<double?>(AsHelper.ToInt(Lit0_2)).Concat(Enumerable.Repeat<double?>(Lit0,AsHelper.ToInt(Lit0_2))).ToList();
          var coijuvenileRatePerThousandName = "JuvenileCOIRateArray_" + targetSolveBaseSegmentGUID;
          // The juvenile array is found the same way, under its own prefix and the same segment
          // GUID.
          arrjuvenileCOIRate = (List<double?>)AsHelper.ItemAtIndex(ilusSegmentDataCollection, coijuvenileRatePerThousandName);
          coiRatePerThousand = AsHelper.ToDouble(AsHelper.ItemAtIndex(arrjuvenileCOIRate, Lit0_2));
        }
        // The two checks are separate rather than else-if, so if both base coverage IDs hold the
        // same value, both default keys receive the rate. If the GUID matches neither ID, the rate
        // is found but nothing is written.
        if(targetSolveBaseSegmentGUID == primaryBaseCoverageSegmentID) {
          AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PrimaryBaseDefaultCOIKey", coiRatePerThousand);
        }
        // The secondary base coverage is handled the same way, under its own default COI key.
        if(targetSolveBaseSegmentGUID == secondaryBaseCoverageSegmentID) {
          AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SecondaryBaseDefaultCOIKey", coiRatePerThousand);
        }
      }
      // Callers get the input collection back whether or not a default COI value was written.
      return IllustrationInputDataCollection;
    }
  }
}
