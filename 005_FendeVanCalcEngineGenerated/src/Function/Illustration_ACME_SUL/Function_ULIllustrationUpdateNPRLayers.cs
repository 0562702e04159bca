/*
 * Moves each segment's stored NPR rates onto the current illustration year. The year comes from
 * the scenario collection. For every base and term segment GUID with status code "01", the entry
 * at position year minus one of each rate array is copied into a current-rate key. Base segments
 * first save a deep copy of their exempt and indexed running-layer arrays under "Previous" keys,
 * then refresh each layer slot from that layer's own array. The fund-wide rate for the year is
 * stored in the scenario collection, which is returned. Everything moves through keys built as
 * prefix plus GUID, with "_Layer_n" added for layers.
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
    /// Holds no state of its own apart from the shared helper; every input and output of Execute
    /// travels through the dictionaries passed to it.
    /// </summary>
    public static class Function_ULIllustrationUpdateNPRLayers {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first initialized, and shared
        /// by every Execute call; each conversion, lookup and store below goes through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Expects ScenarioDataCollection to hold the illustration year and the nested segment
        /// collection, and returns that same dictionary instance after the updates.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection) {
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
            // The year is treated as 1-based: every rate array below is read at iIllustrationYear
            // - 1, so year 1 reads index 0 and year 10 reads index 9.
            int iIllustrationYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            // Segment-level data lives in its own dictionary nested under this key; all per-GUID
            // reads and writes below go to it, and only the fund rate at the end goes back to the
            // scenario level.
            Dictionary<string, dynamic> SegmentsDataCollection = (Dictionary<string, dynamic>) AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            List<string> BaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
            // The base segment GUID list drives the first pass; its count is taken once, before
            // the loop starts.
            BaseSegmentsGUIDArray = (List<string>) AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
            int iBaseSegmentsGUIDArrayCount = BaseSegmentsGUIDArray.Count;
            for (int index1 = 0; index1 < iBaseSegmentsGUIDArrayCount; index1++) {
                int iBaseSegmentsGUIDArrayIndex = index1;
                string BaseSegmentGUIDString = Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArray, iBaseSegmentsGUIDArrayIndex));
                // Per-segment values are keyed by a prefix plus the GUID, e.g. GUID "A1" gives the
                // key "SegmentStatusCode_A1".
                string SegmentStatusCodeString = "SegmentStatusCode_" + BaseSegmentGUIDString;
                string SegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentStatusCodeString));
                // Only segments whose status code equals "01" (ordinal string equality) are
                // refreshed; for any other code nothing under that segment's keys is written here,
                // so its rates stay as they were.
                if (SegmentStatusCode == _sNoRollUpToCashValueStatusCode) {
                    string IssueNPRRateArrayString = "IssueNPRRateArray_" + BaseSegmentGUIDString;
                    List<double?> IssueNPRRateArray = new List<double?>(AsHelper.ToInt(0));
                    IssueNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double?(_dZero), AsHelper.ToInt(0)));
                    IssueNPRRateArray = (List<double?>) AsHelper.ItemAtIndex(SegmentsDataCollection, IssueNPRRateArrayString);
                    // Picks this year's issue-layer rate; e.g. in illustration year 3 the value at
                    // index 2 is stored as IssueLayerNPRRate_<GUID>.
                    double IssueLayerNPRRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(IssueNPRRateArray, iIllustrationYear - 1));
                    string IssueLayerNPRRateString = "IssueLayerNPRRate_" + BaseSegmentGUIDString;
                    AsHelper.CollectionSetValue(SegmentsDataCollection, IssueLayerNPRRateString, IssueLayerNPRRate);
                    string ExemptLayersRunningNPRRateArrayString = "ExemptLayersRunningNPRRateArray_" + BaseSegmentGUIDString;
                    List<double?> ExemptLayersRunningNPRRateArray = new List<double?>(AsHelper.ToInt(0));
                    ExemptLayersRunningNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double?(_dZero), AsHelper.ToInt(0)));
                    // The running array's length fixes how many exempt layers the segment has;
                    // slot n-1 is refreshed from the separate rate array of layer n.
                    ExemptLayersRunningNPRRateArray = (List<double?>) AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptLayersRunningNPRRateArrayString);
                    string ExemptLayersPreviousNPRRateArrayString = "ExemptLayersPreviousNPRRateArray_" + BaseSegmentGUIDString;
                    // The deep clone is taken before the loop below overwrites the running slots,
                    // so the Previous key holds the rates as they stood before this year's refresh
                    // while the running list receives this year's values.
                    List<double?> NewList1 = AsHelper.DeepClone<double?>(ExemptLayersRunningNPRRateArray);
                    AsHelper.CollectionSetValue(SegmentsDataCollection, ExemptLayersPreviousNPRRateArrayString, NewList1);
                    int iExemptLayersRunningNPRRateArrayCount = ExemptLayersRunningNPRRateArray.Count;
                    // With no exempt layers the refresh and the write-back are skipped; the
                    // Previous key has still been set, to a copy of the empty list.
                    if (iExemptLayersRunningNPRRateArrayCount > _Zero) {
                        for (int index2 = 0; index2 < iExemptLayersRunningNPRRateArrayCount; index2++) {
                            int iExemptLayersRunningNPRRateArrayIndex = index2;
                            int iExemptLayersRunningNPRRateArrayIndexToNumber = iExemptLayersRunningNPRRateArrayIndex + 1;
                            // Slot indexes are 0-based but layer numbers in keys start at 1: slot
                            // 0 reads the array for layer 1, slot 2 the array for layer 3.
                            string ExemptNPRRateArrayString = "ExemptNPRRateArray_" + BaseSegmentGUIDString + "_Layer_" + AsHelper.ToText(iExemptLayersRunningNPRRateArrayIndexToNumber);
                            List<double?> ExemptNPRRateArray = new List<double?>(AsHelper.ToInt(0));
                            ExemptNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double?(_dZero), AsHelper.ToInt(0)));
                            ExemptNPRRateArray = (List<double?>) AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptNPRRateArrayString);
                            // Each layer's rate array is read at the same year minus one position
                            // as the issue rate, so all layers of a segment move to the same year
                            // together.
                            double ExemptLayerNPRRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ExemptNPRRateArray, iIllustrationYear - 1));
                            // The slot is overwritten in place; after the loop the running array
                            // holds this year's rate for every exempt layer.
                            ExemptLayersRunningNPRRateArray[iExemptLayersRunningNPRRateArrayIndex] = new double?(ExemptLayerNPRRate);
                        }
                        // The refreshed running list is stored back under the key it was read
                        // from.
                        AsHelper.CollectionSetValue(SegmentsDataCollection, ExemptLayersRunningNPRRateArrayString, ExemptLayersRunningNPRRateArray);
                    }
                    // Indexed layers follow the same steps as exempt layers: snapshot into the
                    // Previous key, then refresh each slot from its own per-layer array, with
                    // layer number equal to slot index plus one.
                    string IndexedLayersRunningNPRRateArrayString = "IndexedLayersRunningNPRRateArray_" + BaseSegmentGUIDString;
                    List<double?> IndexedLayersRunningNPRRateArray = new List<double?>(AsHelper.ToInt(0));
                    IndexedLayersRunningNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double?(_dZero), AsHelper.ToInt(0)));
                    IndexedLayersRunningNPRRateArray = (List<double?>) AsHelper.ItemAtIndex(SegmentsDataCollection, IndexedLayersRunningNPRRateArrayString);
                    string IndexedLayersPreviousNPRRateArrayString = "IndexedLayersPreviousNPRRateArray_" + BaseSegmentGUIDString;
                    // As with the exempt layers, the clone is made before any slot changes, so the
                    // Previous key keeps the pre-refresh indexed rates.
                    List<double?> NewList2 = AsHelper.DeepClone<double?>(IndexedLayersRunningNPRRateArray);
                    AsHelper.CollectionSetValue(SegmentsDataCollection, IndexedLayersPreviousNPRRateArrayString, NewList2);
                    int iIndexedLayersRunningNPRRateArrayCount = IndexedLayersRunningNPRRateArray.Count;
                    // Skipped when the segment has no indexed layers; the Previous key still
                    // receives a copy of the empty list.
                    if (iIndexedLayersRunningNPRRateArrayCount > _Zero) {
                        for (int index3 = 0; index3 < iIndexedLayersRunningNPRRateArrayCount; index3++) {
                            int iIndexedLayersRunningNPRRateIndex = index3;
                            int index = iIndexedLayersRunningNPRRateIndex + 1;
                            string IndexedNPRRateArrayString = "IndexedNPRRateArray_" + BaseSegmentGUIDString + "_Layer_" + AsHelper.ToText(index);
                            List<double?> IndexedNPRRateArray = new List<double?>(AsHelper.ToInt(0));
                            IndexedNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double?(_dZero), AsHelper.ToInt(0)));
                            IndexedNPRRateArray = (List<double?>) AsHelper.ItemAtIndex(SegmentsDataCollection, IndexedNPRRateArrayString);
                            // E.g. illustration year 4, slot 1: index 3 of
                            // IndexedNPRRateArray_<GUID>_Layer_2 is copied into slot 1.
                            double IndexedLayerNPRRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(IndexedNPRRateArray, iIllustrationYear - 1));
                            IndexedLayersRunningNPRRateArray[iIndexedLayersRunningNPRRateIndex] = new double?(IndexedLayerNPRRate);
                        }
                        // Written back under the same running-array key, so later steps read this
                        // year's indexed rates.
                        AsHelper.CollectionSetValue(SegmentsDataCollection, IndexedLayersRunningNPRRateArrayString, IndexedLayersRunningNPRRateArray);
                    }
                }
            }
            List<string> TermSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            TermSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
            // Term segments get a simpler pass: each has a single issue rate array and no exempt
            // or indexed layers.
            TermSegmentsGUIDArray = (List<string>) AsHelper.ItemAtIndex(SegmentsDataCollection, "TermSegmentsGUIDArrayKey");
            int iTermSegmentsGUIDArrayCount = TermSegmentsGUIDArray.Count;
            for (int index4 = 0; index4 < iTermSegmentsGUIDArrayCount; index4++) {
                int iTermSegmentsGUIDArrayIndex = index4;
                string TermSegmentGUIDString = Convert.ToString(AsHelper.ItemAtIndex(TermSegmentsGUIDArray, iTermSegmentsGUIDArrayIndex));
                string SegmentStatusCodeString = "SegmentStatusCode_" + TermSegmentGUIDString;
                string SegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentStatusCodeString));
                // Same status filter as for base segments: only code "01" is refreshed.
                if (SegmentStatusCode == _sNoRollUpToCashValueStatusCode) {
                    string IssueNPRRateArrayString = "IssueNPRRateArray_" + TermSegmentGUIDString;
                    List<double?> IssueNPRRateArray = new List<double?>(AsHelper.ToInt(0));
                    IssueNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double?(_dZero), AsHelper.ToInt(0)));
                    IssueNPRRateArray = (List<double?>) AsHelper.ItemAtIndex(SegmentsDataCollection, IssueNPRRateArrayString);
                    // Uses the same year minus one position as the base segments, e.g. year 7
                    // reads index 6.
                    double SegmentNPRRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(IssueNPRRateArray, iIllustrationYear - 1));
                    string SegmentNPRRateString = "SegmentNPRRate_" + TermSegmentGUIDString;
                    // A term segment's current rate goes under SegmentNPRRate_<GUID>, not
                    // IssueLayerNPRRate_<GUID> as for base segments, so code reading term rates
                    // must use this key.
                    AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentNPRRateString, SegmentNPRRate);
                }
            }
            List<double?> FundNPRRateArray = new List<double?>(AsHelper.ToInt(0));
            FundNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double?(_dZero), AsHelper.ToInt(0)));
            // The fund rate array is a single year-indexed list in the segment collection, tied to
            // no segment GUID and filtered by no status code.
            FundNPRRateArray = (List<double?>) AsHelper.ItemAtIndex(SegmentsDataCollection, "FundNPRRateArrayKey");
            double FundNPRRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(FundNPRRateArray, iIllustrationYear - 1));
            // Unlike every per-segment value, the fund rate is written into the scenario
            // collection itself, under FundNPRRateKey.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundNPRRateKey", FundNPRRate);
            // Returns the same dictionary instance that was passed in.
            return ScenarioDataCollection;
        }
    }
}
