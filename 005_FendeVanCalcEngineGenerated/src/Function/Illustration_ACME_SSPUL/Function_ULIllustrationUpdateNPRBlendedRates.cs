/*
 * Computes two face-weighted blended NPR rates from segment data held in the scenario dictionary
 * and writes them back into it. Execute first walks the base segment keys and keeps segments whose
 * status is 01 or 04. For each one it turns the issue layer, the exempt layers and the indexed
 * layers into rate units (face times rate over the per-unit divisor) and adds up the face amounts;
 * rate units over face gives the base blended rate. It then walks the main insured's term segment
 * keys, keeping product 08 segments with the same statuses, and weights each stored segment amount
 * by its stored rate the same way. The IAsHelper resolved once in the static constructor does the
 * dictionary lookups and writes, so it must resolve before Execute can run.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL {

using FendeVan.Engine.Library;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

/// <summary>
/// A component to calculate NPR Blended Rates at Base Segment Level and Main Insured's Term Segment Level
/// </summary>
public static class Function_ULIllustrationUpdateNPRBlendedRates
{

//##### CLASS VARIABLES #####//
    private static readonly IAsHelper AsHelper;

   /// <summary>
   /// Runs once, before the first call to Execute, and resolves the shared IAsHelper from the
   /// Ninject kernel that every step of Execute goes through.
   /// </summary>
   static Function_ULIllustrationUpdateNPRBlendedRates()
    {
      var kernel = NinjectKernelHelper.GetKernel();
      AsHelper = kernel.Get<IAsHelper>();
    }

//##### GENERATED COMPONENT METHODS #####//
/// <summary>
/// A function to calculate NPR Blended Rates at Base Segment Level and Main Insured's Term Segment Level
/// </summary>
/// <param name="illusCtx">A IllustrationContext object to holds the data for this function</param>
/// <param name="ScenarioDataCollection">The inputs to this function</param>
/// <returns>The outputs from this function</returns>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection)
        {

            double DOUBLE_MAX_VALUE = AsHelper.ToDouble(999999999999);
            int OneCONST = AsHelper.ToInt(1);
            double ONE_UNIT = AsHelper.ToDouble(1);
            double ZERO_UNIT = AsHelper.ToDouble(0);
            int ZERO_INT = AsHelper.ToInt(0);
            int MINUS_ONE_INT = AsHelper.ToInt(-1);
            double MINUS_ONE_UNIT = AsHelper.ToDouble(-1d);
            string CheckedCONST = "CHECKED";
            string UnCheckedCONST = "UNCHECKED";
            bool bTRUE = AsHelper.ToBool(true);
            bool bFALSE = AsHelper.ToBool(false);
            string paymenttAmountOptionCONST = "01";
            string policyBenefitsAmountOptionCONST = "00";
            int OneConst = AsHelper.ToInt(1);
            int ZeroConst = AsHelper.ToInt(0);
            string NAConst = "NA";
            double PIConst = AsHelper.ToDouble(3.141592);
            int twoConst = AsHelper.ToInt(2);
            string deathBenefitOptionOne = "01";
            string deathBenefitOptionTwo = "02";
            string fundValueOptionOne = "01";
            string fundValueOptionTwo = "02";
            string designTypeOne = "01";
            string designTypeThree = "03";
            string saOptionOne = "01";
            string saOptionTwelve = "12";
            string productTerm10 = "T10";
            string productTerm10RPB = "T10RPB";
            string productTerm15 = "T15";
            string productTerm20 = "T20";
            string productTerm30 = "T30";
            string rateBookGoodHealthOne = "01";
            string rateBookGoodHealthTwo = "02";
            string rateBookGoodHealthThree = "03";
            string goodHealthClassOne = "01";
            string goodHealthClassTwo = "03";
            string goodHealthClassThree = "02";
            string goodHealthClassFour = "04";
            string goodHealthClassThirtySeven = "37";
            string tobaccoClassOne = "01";
            string tobaccoClassThirtyFive = "35";
            string otherClassTwenty = "20";
            string otherClassSeven = "07";
            string otherClassZero = "00";
            string riderABExpandedAdd = "01";
            string riderABExpandedAddTwo = "02";
            string riderARClassOne = "01";
            string riderARClassTwo = "02";
            string statusStatutoryPrecursor = "00";
            string statusProposed = "11";
            string statusEffective = "10";
            string statusLapsed = "79";
            string statusIssue = "01";
            string statusSurrenderInForce = "04";
            string statusFundReducedPaidUp = "71";
            string statusFundMaturityBenefits = "34";
            // Of the status and product codes declared here, the filters below compare against
            // reducedAddStatusIssue ("01"), reducedAddStatusFundMaturityBenefits ("04") and
            // underGoodHealthPlusBasePlan ("08").
            string reducedAddStatusIssue = "01";
            string reducedAddStatusInForce = "02";
            string reducedAddStatusFundReducedPaidUp = "03";
            string reducedAddStatusFundMaturityBenefits = "04";
            string reducedAddTypeOne = "01";
            string reducedAddTypeTwo = "02";
            string reducedAddTypeThirtyFour = "34";
            string reducedAddSegCodeLive = "300";
            string reducedAddSegCodeMaturing = "341";
            string reducedAddSegCodeLapse = "301";
            string reducedAddSegCodeFundReducedPaidUp = "340";
            string reducedAddSegCodeFundMaturityBenefits = "701";
            string reducedAddSegCodeEndTerm = "700";
            string reducedAddSegCodeVolLapse = "3401";
            string reducedAddSegCodeLive2 = "3402";
            string reducedAddSegCodeMaturing2 = "3403";
            string singlePremiumFullUnderwritingCode = "131";
            string eSinglePremiumFullUnderwritingCode = "137";
            string retainStatus = "520";
            string getCashStatus = "530";
            string endOfTermInForceStatus = "700";
            string fundMatureStatus = "701";
            string invUnderlyingStrategyL = "01";
            string invUnderlyingStrategyI = "02";
            string likeTermYrYear = "01";
            string likeTermYrRPB = "02";
            string likeTermYrLevel = "03";
            string dbPrecursor = "01";
            string dbLevel = "02";
            string periodicPremModeNameAnnual = "01";
            string periodicPremModeNameSemiAnnual = "02";
            string periodicPremModeNameMonthly = "03";
            string periodicPremModeNameQuarterly = "04";
            string periodicPremModeNameRegular = "05";
            string partialPolicyReduction = "01";
            string fullPolicySurrender = "02";
            string fundWithdrawal = "03";
            string pupAddNotice = "04";
            string pupAddIssue = "22";
            string pupAddFundReducedPaidUp = "34";
            string pupAddEndTerm = "75";
            string pupAddVolPupLapse = "76";
            string pupAddFundMaturityBenefits = "77";
            string pupAddCorporatePupLapse = "78";
            string underGoodHealthPlusBasePlan = "08";
            string underGoodHealthPlusRider = "80";
            string withholdFullAmount = "01";
            string carryForwardWithUpdatedShortfall = "02";
            int SEG_AMOUNT_ARRAY_VAR_INDEX = AsHelper.ToInt(3);
            int SEG_STATUS_ARRAY_VAR_INDEX = AsHelper.ToInt(1);
            int SEG_UW_CODE_ARRAY_VAR_INDEX = AsHelper.ToInt(2);
            int illInd = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            double faceAmountBaseLive = ZERO_UNIT;
            double rateUnitsBaseLive = ZERO_UNIT;
            double faceAmountTerm = ZERO_UNIT;
            double rateUnitsTerm = ZERO_UNIT;
            var MortalityDataCollectionDict = ((Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "MortalityDataCollectionKey"));
            var NPRCalculationRulesMapDict = ((Dictionary<string, object>)AsHelper.ItemAtIndex(MortalityDataCollectionDict, "NPRCalculationRulesMapKey"));
            // Divisor for every rate-unit calculation in both loops; nothing guards it, so it must
            // be nonzero for the blended rates to be finite.
            double rateValuePerUnit = AsHelper.ToDouble(AsHelper.ItemAtIndex(NPRCalculationRulesMapDict, "NPRRateValuePerUnitFromMap"));
            var SegmentsDataCollectionDict = ((Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey"));
            double finalRateBaseSegment = ZERO_UNIT;
            var baseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            baseSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), 
			AsHelper.ToInt(0)));
            // The list that drives the loop is the one stored under BaseSegmentsGUIDArrayKey; each
            // entry is a segment key that is appended to prefixes such as "SegmentStatusCode_" to
            // find that segment's values.
            baseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollectionDict, "BaseSegmentsGUIDArrayKey");
            var absSegCount = baseSegmentsGUIDArray.Count;
        	for(int i = 0; i < absSegCount; i++) 
        	{
        	  var iInd = i;
              var absSegVarKey = Convert.ToString(AsHelper.ItemAtIndex(baseSegmentsGUIDArray, iInd));
        	  var segStatusCodeVarKey = "SegmentStatusCode_" + absSegVarKey;
        	  var segStatusVarVal = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollectionDict, segStatusCodeVarKey));
        	  // Only segments in status 01 or 04 contribute to the base face and rate totals;
        	  // segments in any other status are skipped entirely and get no SegmentAmount_ entry
        	  // written.
        	  if(segStatusVarVal == reducedAddStatusIssue || segStatusVarVal == reducedAddStatusFundMaturityBenefits) 
        	  {
        	    var segIssueFaceAmountVarKey = "IssueFaceAmount_" + absSegVarKey;
        	    double segIssueFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollectionDict, segIssueFaceAmountVarKey));
        	    var segIssueLayerRateVarKey = "IssueLayerNPRRate_" + absSegVarKey;
        	    double segIssueLayerRateVarVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollectionDict,segIssueLayerRateVarKey));
        	    // Issue layer rate units, for example face 100000 at rate 2.5 with a per-unit
        	    // value of 1000 gives 250.
        	    double computedIssueLayerNPRRateUnitsVarVal = segIssueFaceAmount *  segIssueLayerRateVarVal / rateValuePerUnit;
        	    var singLyrExemptLayFaceAmtArrVarKey = "ExemptLayersFaceAmountArray_" + absSegVarKey;
        	    var singLyrExemptLayFaceAmtArrVarVal = new List<double?>(AsHelper.ToInt(0));
                singLyrExemptLayFaceAmtArrVarVal.AddRange(Enumerable.Repeat(new double?(ZERO_UNIT), 
			    AsHelper.ToInt(0)));
                singLyrExemptLayFaceAmtArrVarVal = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollectionDict,singLyrExemptLayFaceAmtArrVarKey);
        	    var singLyrExemptLayRufArrVarKey = "ExemptLayersRunningNPRRateArray_" + absSegVarKey;
        	    var singLyrExemptLayRufArrVarVal = new List<double?>(AsHelper.ToInt(0));
                singLyrExemptLayRufArrVarVal.AddRange(Enumerable.Repeat(new double?(ZERO_UNIT), 
			    AsHelper.ToInt(0)));
                singLyrExemptLayRufArrVarVal = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollectionDict,singLyrExemptLayRufArrVarKey);
        	    var singLyrExemptLayFaceAmtRufArrVarVal = new List<double?>(AsHelper.ToInt(0));
                singLyrExemptLayFaceAmtRufArrVarVal.AddRange(Enumerable.Repeat(new double?(ZERO_UNIT), 
			    AsHelper.ToInt(0)));
                // The product list is sized from the shorter of the face and rate lists, so the
                // loop pairs only indices present in both; with 3 face entries and 2 rates, only
                // the first 2 layers produce rate units.
                AsHelper.Resize(ref singLyrExemptLayFaceAmtRufArrVarVal, AsHelper.GetMinLength(new IList[]{singLyrExemptLayFaceAmtArrVarVal, singLyrExemptLayRufArrVarVal}));
               
        	    for (int j = 0; j < singLyrExemptLayFaceAmtRufArrVarVal.Count; j++)
                {
                    // Every paired entry must be non-null, since reading Value on a null double?
                    // throws InvalidOperationException.
                    singLyrExemptLayFaceAmtRufArrVarVal[j] = singLyrExemptLayFaceAmtArrVarVal[j].Value * singLyrExemptLayRufArrVarVal[j].Value / rateValuePerUnit;
                }

        	    double computedExemptLayerNPRRateUnitsVarVal = singLyrExemptLayFaceAmtRufArrVarVal.Sum().Value;
        	    // This face sum covers the whole face list, including any trailing layers that had
        	    // no matching rate and so added face but no rate units; Sum over double? skips
        	    // nulls and gives 0 for an empty list.
        	    double sumOfSingLyrExemptLayFaceAmtArrVarVal = singLyrExemptLayFaceAmtArrVarVal.Sum().Value;

        	    var singLyrIndexedLayFaceAmtArrVarKey = "IndexedLayersFaceAmountArray_" + absSegVarKey;
        	    var singLyrIndexedLayFaceAmtArrVarVal = new List<double?>(AsHelper.ToInt(0));
                singLyrIndexedLayFaceAmtArrVarVal.AddRange(Enumerable.Repeat(new double?(ZERO_UNIT), 
			    AsHelper.ToInt(0)));
                singLyrIndexedLayFaceAmtArrVarVal = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollectionDict,singLyrIndexedLayFaceAmtArrVarKey);

        	    var singLyrIndexedLayRufArrVarKey = "IndexedLayersRunningNPRRateArray_" + absSegVarKey;
        	    var singLyrIndexedLayRufArrVarVal = new List<double?>(AsHelper.ToInt(0));
                singLyrIndexedLayRufArrVarVal.AddRange(Enumerable.Repeat(new double?(ZERO_UNIT), 
			    AsHelper.ToInt(0)));
                singLyrIndexedLayRufArrVarVal = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollectionDict,singLyrIndexedLayRufArrVarKey);
        	    var singLyrIndexedLayFaceAmtRufArrVarVal = new List<double?>(AsHelper.ToInt(0));
                singLyrIndexedLayFaceAmtRufArrVarVal.AddRange(Enumerable.Repeat(new double?(ZERO_UNIT), 
			    AsHelper.ToInt(0)));
                // Same pairing rule as the exempt layers: only indices present in both indexed
                // lists yield rate units.
                AsHelper.Resize(ref singLyrIndexedLayFaceAmtRufArrVarVal, AsHelper.GetMinLength(new IList[]{singLyrIndexedLayFaceAmtArrVarVal, singLyrIndexedLayRufArrVarVal}));
               
        	    for (int j = 0; j < singLyrIndexedLayFaceAmtRufArrVarVal.Count; j++)
                {
                    singLyrIndexedLayFaceAmtRufArrVarVal[j] = singLyrIndexedLayFaceAmtArrVarVal[j].Value * singLyrIndexedLayRufArrVarVal[j].Value / rateValuePerUnit;
                }
        	    double computedIndexedLayerNPRRateUnitsVarVal = singLyrIndexedLayFaceAmtRufArrVarVal.Sum().Value;
        	    double sumOfSingLyrIndexedLayFaceAmtArrVarVal = singLyrIndexedLayFaceAmtArrVarVal.Sum().Value;

        	    // Segment face is the issue face plus every exempt and indexed layer face, for
        	    // example 100000 + 20000 + 5000 = 125000.
        	    var totalFaceAmountVarVal = segIssueFaceAmount + sumOfSingLyrExemptLayFaceAmtArrVarVal + sumOfSingLyrIndexedLayFaceAmtArrVarVal;
                var segmentFaceAmountVarPrefixKey = "SegmentAmount_";
                var segmentFaceAmountVarKey = segmentFaceAmountVarPrefixKey + absSegVarKey;
                // Written to the top-level ScenarioDataCollection, keyed by segment, not into the
                // segments collection the values were read from.
                AsHelper.CollectionSetValue(ScenarioDataCollection,segmentFaceAmountVarKey,totalFaceAmountVarVal);

        	    // Running totals across all qualifying base segments; the blended rate is taken
        	    // only after the loop so each segment is weighted by its own face.
        	    rateUnitsBaseLive = rateUnitsBaseLive + computedIssueLayerNPRRateUnitsVarVal + computedExemptLayerNPRRateUnitsVarVal + computedIndexedLayerNPRRateUnitsVarVal;
        	    faceAmountBaseLive = faceAmountBaseLive + totalFaceAmountVarVal;
        	  }
        	}

            if (faceAmountBaseLive > ZERO_UNIT)
            {
                // Worked example with a per-unit value of 1000: segment A face 100000 at rate 2.5
                // (250 units) and segment B face 50000 at rate 4 (200 units) give 450 / 150000 =
                // 0.003, the face-weighted rate 3.0 divided by 1000. When no segment qualifies,
                // the rate stays 0.
                finalRateBaseSegment = rateUnitsBaseLive / faceAmountBaseLive;
            }
            // The base blended rate is stored even when it is 0.
            AsHelper.CollectionSetValue(ScenarioDataCollection,"NPRBlendedRateULKey",finalRateBaseSegment);
        	  double finalRateTermSegment = ZERO_UNIT;

        	  var mainInsTermSegGUIDArray = new List<string>(AsHelper.ToInt(0));
              mainInsTermSegGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), 
			  AsHelper.ToInt(0)));
              // Keys of the main insured's term segments, used with the same prefix pattern as the
              // base segments.
              mainInsTermSegGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollectionDict,"MainInsuredTermSegmentsGUIDArrayKey");

              var mitsegCount = mainInsTermSegGUIDArray.Count;
        	  for(int i = 0; i < mitsegCount; i++) 
        	  {
        	     var iInd = i;
                 var mitSegVarKey = Convert.ToString(AsHelper.ItemAtIndex(mainInsTermSegGUIDArray, iInd));

            	  var segProductCodeVarKey = "SegmentProductCode_" + mitSegVarKey;
            	  var segProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollectionDict, segProductCodeVarKey));
            	  var segStatusCodeVarKey = "SegmentStatusCode_" + mitSegVarKey;
            	  var segStatusVarVal = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollectionDict, segStatusCodeVarKey));
            	  // A term segment counts only if its product code is 08 and its status is 01 or
            	  // 04; both conditions must hold.
            	  if(segProductCode == underGoodHealthPlusBasePlan && (segStatusVarVal == reducedAddStatusIssue || segStatusVarVal == reducedAddStatusFundMaturityBenefits)) 
            	  {

            	      var segmentFaceAmountVarPrefixKey = "SegmentAmount_";
                      var segmentFaceAmountVarKey = segmentFaceAmountVarPrefixKey + mitSegVarKey;
                      // Reads the segment amount from the segments collection, not from the
                      // ScenarioDataCollection entries written by the base loop above.
                      double totalFaceAmountVarVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollectionDict,segmentFaceAmountVarKey));

            	    var segRateVarKey = "SegmentNPRRate_" + mitSegVarKey;
            	    double segRateVarVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollectionDict,segRateVarKey));

                   faceAmountTerm = faceAmountTerm + totalFaceAmountVarVal;
                   // Term segments carry one stored rate each, so each contributes face times rate
                   // over the per-unit divisor, with no layer breakdown.
                   rateUnitsTerm = rateUnitsTerm + totalFaceAmountVarVal * segRateVarVal / rateValuePerUnit;
                }

                }
            
            if (faceAmountTerm > ZERO_UNIT) 
        	  {
        	    // Same weighting as the base rate; with no qualifying term segments both totals
        	    // stay 0 and the rate is 0.
        	    finalRateTermSegment = rateUnitsTerm / faceAmountTerm;
        	  }
              AsHelper.CollectionSetValue(ScenarioDataCollection,"NPRBlendedRateTermKey",finalRateTermSegment);
              // The summed term face is stored alongside the rate, as 0 when no term segment
              // qualified.
              AsHelper.CollectionSetValue(ScenarioDataCollection,"FaceAmountTermKey",faceAmountTerm);
              
               // Returns the same dictionary instance that was passed in, now holding the
               // per-segment amounts, both blended rates and the term face total.
               return ScenarioDataCollection;
	    }
    
  }
}
