/*
 * Advances one segment's year counter by one and, when the segment's product code is "04", also
 * ages each of its exempt and indexed layer durations by one. The values are read from and written
 * back to the segment collection through keys formed as a prefix plus the segment GUID, and the
 * same dictionary is returned. Each call adds exactly one, so how often a segment ages per
 * projected year depends on how often the caller invokes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL {
    /// <summary>
    /// Keeps no state of its own apart from the shared helper; everything it changes lives in the
    /// dictionary passed to Execute.
    /// </summary>
    public static class Function_ULIllustrationUpdateSegmentYear {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first initialized, and shared
        /// by every call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Works on one segment, identified by SegmentGUID, and returns the same
        /// SegmentsDataCollection instance it was given.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentGUID, Dictionary<string, object> SegmentsDataCollection) {
            double _rMax = AsHelper.ToDouble((object) 999999999999L);
            int _One = AsHelper.ToInt(1);
            double _dOne = AsHelper.ToDouble((object) 1);
            double _dZero = AsHelper.ToDouble((object) 0);
            int _Zero = AsHelper.ToInt(0);
            int _iMinusOne = AsHelper.ToInt(-1);
            double _dMinusOne = AsHelper.ToDouble((object) (-1.0));
            string _sChecked = Convert.ToString("CHECKED");
            string _sUnchecked = Convert.ToString("UNCHECKED");
            bool _b_true = AsHelper.ToBool(true);
            bool _b_false = AsHelper.ToBool(false);
            string _s01 = Convert.ToString("01");
            string _s00 = Convert.ToString("00");
            int _i1 = AsHelper.ToInt(1);
            int _i0 = AsHelper.ToInt(0);
            string _sNA = Convert.ToString("NA");
            double _dZ = AsHelper.ToDouble((object) 3.141592);
            int _i2 = AsHelper.ToInt(2);
            string _sLevelCOIGuarSocialIns = Convert.ToString("01");
            string _sLevelAnnualPremiumGuarSocialIns = Convert.ToString("02");
            string _sModifiedCOISpecialFormula = Convert.ToString("01");
            string _sModifiedPremiumQ1SpecialFormula = Convert.ToString("02");
            string _sIndividual = Convert.ToString("01");
            string _sGroup = Convert.ToString("03");
            string _sIssueConditionRatedGender = Convert.ToString("01");
            string _sIssueConditionSmokerStatus = Convert.ToString("12");
            string _sFinalExpiryRiderCodeT10 = Convert.ToString("T10");
            string _sFinalExpiryRiderCodeT10RPB = Convert.ToString("T10RPB");
            string _sFinalExpiryRiderCodeT15 = Convert.ToString("T15");
            string _sFinalExpiryRiderCodeT20 = Convert.ToString("T20");
            string _sFinalExpiryRiderCodeT30 = Convert.ToString("T30");
            string _sRiskClassStandard = Convert.ToString("01");
            string _sRiskClassSubstandard = Convert.ToString("02");
            string _sRiskClassFlat = Convert.ToString("03");
            string _sDefaultNoLapse = Convert.ToString("01");
            string _sDeclining = Convert.ToString("03");
            string _sLevel = Convert.ToString("02");
            string _sReturnOfPremiumSourceFromExpectedCOIAndInterestAccount = Convert.ToString("04");
            string _sReturnOfPremiumSourceFromPremiumCensoredCOIAccount = Convert.ToString("37");
            string _sCheckExpectedBenefitsEqualPremiumStatus = Convert.ToString("01");
            string _sCheckExpectedBenefitsEqualPremiumRiderStatus = Convert.ToString("35");
            string _sCurrentPremiumShockEndingPolicyYear1 = Convert.ToString("20");
            string _sAdjustmentMethodCodeProportionateToModifiableRiders = Convert.ToString("07");
            string _sSeparateAccountTypeFixed = Convert.ToString("00");
            string _sAccountCountingRuleOldCashValue = Convert.ToString("01");
            string _sAccountCountingRuleNewCashValue = Convert.ToString("02");
            string _sAccountActivityTypeRoll = Convert.ToString("01");
            string _sAccountActivityTypeExtract = Convert.ToString("02");
            string _sDeathBenefitOption1A = Convert.ToString("00");
            string _sDeathBenefitOption2 = Convert.ToString("11");
            string _sDeathBenefitOption3 = Convert.ToString("10");
            string _sEarlierOfRecordDateOrClaimDateStatusCode = Convert.ToString("79");
            string _sKeepCOIRateOrSwitchSexRateTableStatusCode = Convert.ToString("01");
            string _sCOIPlusFEERateMinusMGRateStatusCode = Convert.ToString("04");
            string _sFixed = Convert.ToString("71");
            string _sSegmentComponentBaseCode = Convert.ToString("34");
            string _sNoRollUpToCashValueStatusCode = Convert.ToString("01");
            string _sRollUpToCashValueStatusCode = Convert.ToString("02");
            string _sStatusCode03 = Convert.ToString("03");
            string _sStatusCode04 = Convert.ToString("04");
            string _sTypeCode01 = Convert.ToString("01");
            string _sTypeCode02 = Convert.ToString("02");
            string _sHybridCOISegmentComponentBaseCode = Convert.ToString("34");
            string _sPremiumCensoredCOILayer1SegmentYearStartNumber = Convert.ToString("300");
            string _sPremiumCensoredCOILayerSegmentComponentBaseCode = Convert.ToString("341");
            string _sPremiumCensoredCOILayer2SegmentYearStartNumber = Convert.ToString("301");
            string _sPremiumCensoredCOILayer2SegmentComponentBaseCode = Convert.ToString("340");
            string _sPremiumCensoredCOILayer3SegmentYearStartNumber = Convert.ToString("701");
            string _sPremiumCensoredCOILayer3SegmentComponentBaseCode = Convert.ToString("700");
            string _sPremiumCensoredCOILayer11SegmentComponentBaseCode = Convert.ToString("3401");
            string _sPremiumCensoredCOILayer12SegmentComponentBaseCode = Convert.ToString("3402");
            string _sPremiumCensoredCOILayer13SegmentComponentBaseCode = Convert.ToString("3403");
            string _sInterestCreditSegment131ComponentBaseCode = Convert.ToString("131");
            string _sInterestCreditSegment137ComponentBaseCode = Convert.ToString("137");
            string _sBIOCOISegment520ComponentBaseCode = Convert.ToString("520");
            string _sBIOCOISegment530ComponentBaseCode = Convert.ToString("530");
            string _sBIOCOILayer3SegmentComponentBaseCode = Convert.ToString("700");
            string _sBIOCOILayer3SegmentYearStartNumber = Convert.ToString("701");
            string _sSOLDEMEXSpecPremPremiumLayer1SegmentYearStartNumber = Convert.ToString("01");
            string _sSOLDEMEXSpecPremPremiumLayer2SegmentYearStartNumber = Convert.ToString("02");
            string _sSOLDEMEXSpecPremPremiumLayer1SegmentComponentBaseCode = Convert.ToString("01");
            string _sSOLDEMEXSpecPremPremiumLayer2SegmentComponentBaseCode = Convert.ToString("02");
            string _sSOLDEMEXSpecPremPremiumLayer3SegmentComponentBaseCode = Convert.ToString("03");
            string _sLayerCode01 = Convert.ToString("01");
            string _sLayerCode02 = Convert.ToString("02");
            string _sFundTypeIndexedSegment = Convert.ToString("01");
            string _sFundTypeHybridSegment = Convert.ToString("02");
            string _sFundTypeDetermineProductAllocationSegment = Convert.ToString("03");
            string _sFundTypeModifiableFixedSegment = Convert.ToString("04");
            string _sFundTypeIndexModFeeBSegment = Convert.ToString("05");
            string _sSegmentProductCode01 = Convert.ToString("01");
            string _sSegmentProductCode02 = Convert.ToString("02");
            string _sSegmentProductCode03 = Convert.ToString("03");
            string _sSegmentProductCode04 = Convert.ToString("04");
            string _sBaseSegmentYear01RMinimumNetDeath = Convert.ToString("22");
            string _sBaseSegmentYear01PolicyFee = Convert.ToString("34");
            string _sSourceComponent01InterestCredit = Convert.ToString("75");
            string _sSourceComponent02ReturnofExcessPremium = Convert.ToString("76");
            string _sSourceComponent03BenefitinAdvanceofDeath = Convert.ToString("77");
            string _sSourceComponent04CapitalGain = Convert.ToString("78");
            string _sExpectedMortalityCOIProfitFactor08 = Convert.ToString("08");
            string _sExpectedMortalityCOIProfitFactor80 = Convert.ToString("80");
            string _sPolicyTransactionCodeExchange = Convert.ToString("01");
            string _sPolicyTransactionCodeConversion = Convert.ToString("02");
            int _NoOfOptionIndex = AsHelper.ToInt(3);
            int _segCompBaseCode1 = AsHelper.ToInt(1);
            int _segCompBaseCode2 = AsHelper.ToInt(2);
            // Keys are prefix plus GUID, e.g. GUID "B7" gives "SegmentYear_B7".
            string SegmentYearString = "SegmentYear_" + SegmentGUID;
            // The segment's current year counter, converted to int before it is incremented.
            int SegmentYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentYearString));
            // E.g. a stored 5 becomes 6; this happens for every segment, before the product code
            // is checked.
            SegmentYear = SegmentYear + 1;
            // Written back straight away, so the year advances even when the product code skips
            // the layer aging below.
            AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentYearString, SegmentYear);
            string SegmentProductCodeString = "SegmentProductCode_" + SegmentGUID;
            // The product code decides whether the segment has layer duration arrays to age.
            string SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCodeString));
            // Only product code "04" ages layer durations; for any other code the method ends
            // after the year counter.
            if (SegmentProductCode == _sSegmentProductCode04) {
                string ExemptLayersDurationArrayString = "ExemptLayersDurationArray_" + SegmentGUID;
                List<int?> ExemptLayersDurationArray = new List<int?>(AsHelper.ToInt(0));
                ExemptLayersDurationArray.AddRange(Enumerable.Repeat<int?>(new int?(_Zero), AsHelper.ToInt(0)));
                // The exempt layer durations are fetched from the segment collection under the
                // per-GUID key.
                ExemptLayersDurationArray = (List<int?>) AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptLayersDurationArrayString);
                // The list is resized to the length AsHelper.GetMinLength reports for it, and the
                // loop below walks that resized count.
                AsHelper.Resize<int?>(ref ExemptLayersDurationArray, AsHelper.GetMinLength(ExemptLayersDurationArray));
                for (int index1 = 0; index1 < ExemptLayersDurationArray.Count; index1++) {
                    // Adds one year to each layer's duration, e.g. [0, 2, 5] becomes [1, 3, 6]; an
                    // entry with no value makes .Value throw InvalidOperationException, so every
                    // slot must hold a number.
                    ExemptLayersDurationArray[index1] = new int?(ExemptLayersDurationArray[index1].Value + _One);
                }
                // Stored back under the same key, so the next call starts from the aged durations.
                AsHelper.CollectionSetValue(SegmentsDataCollection, ExemptLayersDurationArrayString, ExemptLayersDurationArray);
                string IndexedLayersDurationArrayString = "IndexedLayersDurationArray_" + SegmentGUID;
                List<int?> IndexedLayersDurationArray = new List<int?>(AsHelper.ToInt(0));
                IndexedLayersDurationArray.AddRange(Enumerable.Repeat<int?>(new int?(_Zero), AsHelper.ToInt(0)));
                // Indexed layers keep their own duration array, separate from the exempt one.
                IndexedLayersDurationArray = (List<int?>) AsHelper.ItemAtIndex(SegmentsDataCollection, IndexedLayersDurationArrayString);
                // Resized and aged the same way as the exempt layers but independently of them, so
                // the two arrays need not share a length.
                AsHelper.Resize<int?>(ref IndexedLayersDurationArray, AsHelper.GetMinLength(IndexedLayersDurationArray));
                for (int index = 0; index < IndexedLayersDurationArray.Count; index++) {
                    // Same increment rule: each indexed layer's duration grows by exactly one per
                    // call, and null entries throw here too.
                    IndexedLayersDurationArray[index] = new int?(IndexedLayersDurationArray[index].Value + _One);
                }
                // Written back under its original key, alongside the updated exempt durations and
                // year counter.
                AsHelper.CollectionSetValue(SegmentsDataCollection, IndexedLayersDurationArrayString, IndexedLayersDurationArray);
            }
            // Returns the same dictionary instance that was passed in.
            return SegmentsDataCollection;
        }
    }
}
