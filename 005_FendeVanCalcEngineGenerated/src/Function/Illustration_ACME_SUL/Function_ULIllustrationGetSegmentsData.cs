namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL {

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Dcl;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using FendeVan.Engine.Library.Rate;
    using FendeVan.Engine.Library.Rate.Interface;
    using FendeVan.Engine.Library.Tools.Interface;
    using Ninject;



    /// <summary>
    /// Holds no per-call state; Execute is its single entry point, and everything it computes is
    /// passed back through the dictionaries it is given rather than through fields.
    /// </summary>
    public static class Function_ULIllustrationGetSegmentsData {

        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first used, and shared by every
        /// call afterwards. Every conversion, lookup, append and collection write in Execute goes
        /// through this helper, so the helper decides what a missing or mistyped input entry turns
        /// into.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();

        /// <summary>
        /// Needs the input collection to hold the product short name, the effective and start
        /// dates, the year and month counts, the product rules map, InputArraysCollectionKey and
        /// SegmentsDataCollectionKey. The nested segments collection must already hold each
        /// segment's rules map, role GUID list, role data, EffGender_, EffTobaccoPremiumBasis_ and
        /// EffIssueAge_ entries, because they are read here but never written. Returns the same
        /// dictionary it was given, after those nested collections have been extended.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection) {
            // This policy GUID filters both segment loops below. A segment whose PolicyGUID
            // differs is skipped completely, so it gets no per-GUID keys and adds nothing to the
            // totals or GUID lists.
            string vPolicyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
            // The literals i0 to i118 are named constants, and the comparisons below refer to them
            // only by name. Several names hold the same text (i10, i17, i19 and others all hold
            // "01"), so editing one literal changes only the checks that use that particular name,
            // not every check against the same value.
            double vBigNumber = AsHelper.ToDouble(999999999999L);
            int i0 = AsHelper.ToInt(1);
            double i1 = AsHelper.ToDouble(1);
            double i2 = AsHelper.ToDouble(0);
            int i3 = AsHelper.ToInt(0);
            int i4 = AsHelper.ToInt(-1);
            double i5 = AsHelper.ToDouble(-1);
            string i6 = Convert.ToString("CHECKED");
            string i7 = Convert.ToString("UNCHECKED");
            bool i8 = AsHelper.ToBool(true);
            bool i9 = AsHelper.ToBool(false);
            string i10 = Convert.ToString("01");
            string i11 = Convert.ToString("00");
            int i12 = AsHelper.ToInt(1);
            int i13 = AsHelper.ToInt(0);
            string i14 = Convert.ToString("NA");
            double i15 = AsHelper.ToDouble(3.141592);
            int i16 = AsHelper.ToInt(2);
            string i17 = Convert.ToString("01");
            string i18 = Convert.ToString("02");
            string i19 = Convert.ToString("01");
            string i20 = Convert.ToString("02");
            string i21 = Convert.ToString("01");
            string i22 = Convert.ToString("03");
            string i23 = Convert.ToString("01");
            string i24 = Convert.ToString("12");
            string i25 = Convert.ToString("T10");
            string i26 = Convert.ToString("T10RPB");
            string i27 = Convert.ToString("T15");
            string i28 = Convert.ToString("T20");
            string i29 = Convert.ToString("T30");
            string i30 = Convert.ToString("01");
            string i31 = Convert.ToString("02");
            string i32 = Convert.ToString("03");
            string i33 = Convert.ToString("01");
            string i34 = Convert.ToString("03");
            string i35 = Convert.ToString("02");
            string i36 = Convert.ToString("04");
            string i37 = Convert.ToString("37");
            string i38 = Convert.ToString("01");
            string i39 = Convert.ToString("35");
            string i40 = Convert.ToString("20");
            string i41 = Convert.ToString("07");
            string i42 = Convert.ToString("00");
            string i43 = Convert.ToString("01");
            string i44 = Convert.ToString("02");
            string i45 = Convert.ToString("01");
            string i46 = Convert.ToString("02");
            string i47 = Convert.ToString("00");
            string i48 = Convert.ToString("11");
            string i49 = Convert.ToString("10");
            string i50 = Convert.ToString("79");
            string i51 = Convert.ToString("01");
            string i52 = Convert.ToString("04");
            string i53 = Convert.ToString("71");
            string i54 = Convert.ToString("34");
            string i55 = Convert.ToString("01");
            string i56 = Convert.ToString("02");
            string i57 = Convert.ToString("03");
            string i58 = Convert.ToString("04");
            string i59 = Convert.ToString("01");
            string i60 = Convert.ToString("02");
            string i61 = Convert.ToString("34");
            string i62 = Convert.ToString("300");
            string i63 = Convert.ToString("341");
            string i64 = Convert.ToString("301");
            string i65 = Convert.ToString("340");
            string i66 = Convert.ToString("701");
            string i67 = Convert.ToString("700");
            string i68 = Convert.ToString("3401");
            string i69 = Convert.ToString("3402");
            string i70 = Convert.ToString("3403");
            string i71 = Convert.ToString("131");
            string i72 = Convert.ToString("137");
            string i73 = Convert.ToString("520");
            string i74 = Convert.ToString("530");
            string i75 = Convert.ToString("700");
            string i76 = Convert.ToString("701");
            string i77 = Convert.ToString("01");
            string i78 = Convert.ToString("02");
            string i79 = Convert.ToString("01");
            string i80 = Convert.ToString("02");
            string i81 = Convert.ToString("03");
            string i82 = Convert.ToString("01");
            string i83 = Convert.ToString("02");
            string i84 = Convert.ToString("01");
            string i85 = Convert.ToString("02");
            string i86 = Convert.ToString("03");
            string i87 = Convert.ToString("04");
            string i88 = Convert.ToString("05");
            string i89 = Convert.ToString("01");
            string i90 = Convert.ToString("02");
            string i91 = Convert.ToString("03");
            string i92 = Convert.ToString("04");
            string i93 = Convert.ToString("22");
            string i94 = Convert.ToString("34");
            string i95 = Convert.ToString("75");
            string i96 = Convert.ToString("76");
            string i97 = Convert.ToString("77");
            string i98 = Convert.ToString("78");
            string i99 = Convert.ToString("08");
            string i100 = Convert.ToString("80");
            string i101 = Convert.ToString("01");
            string i102 = Convert.ToString("02");
            int i103 = AsHelper.ToInt(3);
            int i104 = AsHelper.ToInt(1);
            int i105 = AsHelper.ToInt(2);
            string i106 = Convert.ToString("01");
            string i107 = Convert.ToString("02");
            string i108 = Convert.ToString("03");
            string i109 = Convert.ToString("04");
            string i110 = Convert.ToString("05");
            int i111 = AsHelper.ToInt(0);
            int i112 = AsHelper.ToInt(11);
            string i113 = Convert.ToString("01");
            string i114 = Convert.ToString("02");
            string i115 = Convert.ToString("01");
            string i116 = Convert.ToString("02");
            string i117 = Convert.ToString("01");
            string i118 = Convert.ToString("02");
            var vProductShortName = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ProductShortNameKey"));
            // The effective date is read as a nullable DateTime, and its .Value is used as both
            // date arguments of every rate request below. An illustration with no effective date
            // therefore fails at the first rate lookup instead of running without rates.
            var vIllustrationEffiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
            var vIllustrationStartDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationStartDateKey"));
            // vYearsToIllus sets the length of the yearly arrays (flat extra, guaranteed cash
            // value and level COI rates). vMonthsToIllus sets the initial length of the monthly
            // trigger arrays.
            int vYearsToIllus = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
            int vMonthsToIllus = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MonthsToIllustrateKey"));
            // Both entries are cast straight to Dictionary<string, object>, so any other stored
            // type throws here. The segments and solve-for data written later hang off these same
            // dictionary objects.
            var vProductCalcRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");
            var vInputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey");
            // A trigger equal to i12 turns on solve-for handling. Any other value leaves the solve
            // segment GUID at its placeholder and the solve collection empty, and that empty
            // collection is never written back.
            int vSolveForTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(vInputArraysCollection, "SolveForTargetTriggerKey"));
            // Starts as the i14 placeholder. The per-segment match inside the loop compares each
            // segment GUID against this value, so without a qualifying target solve no segment is
            // treated as the solve target.
            string vSolveForSegmentGUID = i14;
            var vSolveForCollectionIndex = string.Empty;
            var vSolveForDataCollection = new Dictionary<string, object>();
            var vTargetSolveType = string.Empty;
            if (vSolveForTrigger == i12)
            {
                // The pre-sized list is replaced at once by the list stored in the input arrays
                // collection. Only its element at index i13 is used, and that element's GUID names
                // the solve-for collection.
                List<string> vSolveForDataGUIDArray = new List<string>(AsHelper.ToInt(i3));
                vSolveForDataGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(i3)));
                vSolveForDataGUIDArray = (List<string>)AsHelper.ItemAtIndex(vInputArraysCollection, "SolveForDataGUIDArrayKey");
                var vSolveForDataGUID = Convert.ToString(AsHelper.ItemAtIndex(vSolveForDataGUIDArray, i13));
                // The solve data for one request lives under "SolveForDataCollection_" followed by
                // the request GUID. This exact key is reused when the updated collection is
                // written back inside the loop.
                vSolveForCollectionIndex = "SolveForDataCollection_" + vSolveForDataGUID;
                vSolveForDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(vInputArraysCollection, vSolveForCollectionIndex);
                vTargetSolveType = Convert.ToString(AsHelper.ItemAtIndex(vSolveForDataCollection, "TargetSolveTypeKey"));
                // Only target solve types i67 and i66 name a base segment to solve on. Other solve
                // types keep the placeholder GUID, so no segment gets band-limit handling, but the
                // solve collection is still loaded.
                if (vTargetSolveType == i67 || vTargetSolveType == i66)
                {
                    vSolveForSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(vSolveForDataCollection, "TargetSolveBaseSegmentGUIDKey"));
                }
            }

            // This dictionary is never filled in this method. It is stored empty under
            // BaseLayersETPRatesCollectionKey after the loop.
            var vULSegmentsDataCollection = new Dictionary<string, object>();
            var vInputSegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");
            // The base lives type decides two things later: whether i99 segments join the
            // main-insured term list (when it equals i33), and whether guaranteed cash value rates
            // are fetched (not when it equals i36).
            var vBaseLivesType = Convert.ToString(AsHelper.ItemAtIndex(vInputSegmentsDataCollection, "BaseLivesTypeKey"));
            // These GUID lists are filled in segment order during the loop and stored under fixed
            // keys afterwards, so their order follows the policy's segment order.
            List<string> vCovOptionsSegmentsGUIDArray = new List<string>(AsHelper.ToInt(i3));
            vCovOptionsSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(i3)));
            List<string> vTermSegmentsGUIDArray = new List<string>(AsHelper.ToInt(i3));
            vTermSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(i3)));
            List<string> vBaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(i3));
            vBaseSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(i3)));
            List<string> vMainInsuredTermSegmentsGUIDArray = new List<string>(AsHelper.ToInt(i3));
            vMainInsuredTermSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(i3)));
            // These accumulators and identifiers live outside the loop. vPrimaryBaseCount and
            // vTotalFaceAmount grow with each base segment. The default COI and coverage ID pairs
            // keep 0 and i14 until a first or second base segment sets them.
            int vPrimaryBaseCount = i3;
            double vTotalFaceAmount = i2;
            int vSecondaryBaseCount = i3;
            double vPrimaryBaseDefaultCOI = i2;
            var vPrimaryBaseCoverageID = i14;
            double vSecondaryBaseDefaultCOI = i2;
            var vSecondaryBaseCoverageID = i14;
            // Declared outside the loop and only reassigned when a segment loads its own band
            // rules, so a segment that does not load any is banded with the map left by an earlier
            // segment.
            var vSegmentBandsCalculationRulesMap = new Dictionary<string, object>();
            // Also carried across iterations. A segment whose expiry branch below sets nothing
            // uses the expiry date of the last segment that set one, or DateTime.MinValue if none
            // has.
            DateTime? vSegmentExpiryDate = DateTime.MinValue;
            // Set to 99 on the renewal path and to vYearsToIllus on the i60 path. The value
            // persists and also gives the initial size of the exempt COI lists for later segments.
            int vRenewalCOIRateArrCount = 0;
            // These COI arrays are also read after the COI branches, for the base default COI and
            // the level COI clone. A segment that takes neither COI branch therefore reads
            // whatever arrays are currently held in these variables.
            List<double?> vCOIRateArr = new List<double?>();
            List<double?> vJuvenileCOIRateArr = new List<double?>();
            double vLevelCOIPerMilValue = 0;
            double vLevelJuvenileCOIPerMilValue = 0;
            var vInputPolicy = illusCtx.Policy;
            // Each segment of the context's policy is processed in order. Everything inside the
            // PolicyGUID check runs once per matching segment and writes keys suffixed with that
            // segment's GUID.
            foreach (SegmentDcl segmentItem in vInputPolicy.Segments){
                object segmentItem2 = segmentItem;
                var segmentItemPolicyGUID = Convert.ToString(AsHelper.GetProperty(segmentItem2, "PolicyGUID"));
                if (segmentItemPolicyGUID == vPolicyGUID){
                    // The GUID is the suffix of every per-segment key, so two segments with the
                    // same GUID overwrite each other's entries.
                    var vSegmentGUID = Convert.ToString(AsHelper.GetProperty(segmentItem2, "SegmentGUID"));
                    var vSegmentGUIDIndex = "ULSegmentCalculationRulesMap_" + vSegmentGUID;
                    // The segment's rules map must already be present under this key. Most branch
                    // decisions below (band flags, COI type, renewal flag, paid-up ages) read from
                    // it.
                    var vSegmentULCalcRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vSegmentGUIDIndex);
                    var vODSegmentGUIDIndex = "OriginalULSegmentCalculationRulesMap_" + vSegmentGUID;
                    // The rules map is also recorded under an "Original" key, in the same way as
                    // the short name and amount below, so later steps can still reach the first
                    // values after the working keys are replaced.
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vODSegmentGUIDIndex, vSegmentULCalcRulesMap);
                    var vSegmentProductCode = Convert.ToString(AsHelper.GetProperty(segmentItem2, "ProductCode"));
                    var vSegmentProductCodeIndex = "SegmentProductCode_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentProductCodeIndex, vSegmentProductCode);
                    var vSegmentLivesType = Convert.ToString(AsHelper.GetProperty(segmentItem2, "LivesType"));
                    var vSegmentLivesTypeIndex = "SegmentLivesType_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentLivesTypeIndex, vSegmentLivesType);
                    var vSegmentShortName = Convert.ToString(AsHelper.GetProperty(segmentItem2, "SegmentShortName"));
                    var vSegmentShortNameIndex = "SegmentShortName_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentShortNameIndex, vSegmentShortName);
                    var vODSegmentShortNameIndex = "OriginalSegmentShortName_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vODSegmentShortNameIndex, vSegmentShortName);
                    var vSegmentCoverageID = Convert.ToString(AsHelper.GetProperty(segmentItem2, "CoverageID"));
                    var vSegmentGUIDByCoverageIDIndex = "SegmentGUIDByCoverageID_" + vSegmentCoverageID;
                    // This is a reverse lookup from coverage ID to segment GUID. If two segments
                    // share a coverage ID, the one processed later overwrites the earlier one.
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentGUIDByCoverageIDIndex, vSegmentGUID);
                    var vSegmentStatusCode = Convert.ToString(AsHelper.GetProperty(segmentItem2, "SegmentStatusCode"));
                    var vSegmentStatusCodeIndex = "SegmentStatusCode_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentStatusCodeIndex, vSegmentStatusCode);
                    var vSegmentAmount = AsHelper.ToDouble(AsHelper.GetProperty(segmentItem2, "SegmentAmount"));
                    var vSegmentAmountIndex = "SegmentAmount_" + vSegmentGUID;
                    // The policy amount is stored under both the working and the "Original" key.
                    // Only the working key can later be replaced by a solve-for band limit.
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentAmountIndex, vSegmentAmount);
                    var vODSegmentAmountIndex = "OriginalSegmentAmount_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vODSegmentAmountIndex, vSegmentAmount);
                    var vSegmentRolesGUIDArrayIndex = "SegmentRolesGUIDArray_" + vSegmentGUID;
                    List<string> vSegmentRolesGUIDArray = new List<string>(AsHelper.ToInt(i3));
                    vSegmentRolesGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(i3)));
                    // The pre-sized list is replaced by the role GUID list already stored for the
                    // segment. That list and the role data collection are passed to the flat
                    // extra, additional COI and permanent table rating calculations.
                    vSegmentRolesGUIDArray = (List<string>)AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vSegmentRolesGUIDArrayIndex);
                    var vSegmentRolesDataCollectionIndex = "SegmentRolesDataCollection_" + vSegmentGUID;
                    var vSegmentRolesDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vSegmentRolesDataCollectionIndex);
                    // Starts as vYearsToIllus zeros.
                    // Function_ULIllustrationCalcEffTempFlatExtraAmt fills it through the ref
                    // argument from the role data, the start date and the month count, and the
                    // filled list is stored per segment.
                    List<double?> vEffTempFlatExtraArray = new List<double?>(AsHelper.ToInt(vYearsToIllus));
                    vEffTempFlatExtraArray.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vYearsToIllus)));
                    string vRetFlag = Function_ULIllustrationCalcEffTempFlatExtraAmt.Execute(illusCtx, vIllustrationStartDate, vMonthsToIllus, vSegmentRolesGUIDArray, vSegmentRolesDataCollection, ref vEffTempFlatExtraArray);
                    var vEffTempFlatExtraArrayIndex = "EffTempFlatExtraArray_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vEffTempFlatExtraArrayIndex, vEffTempFlatExtraArray);
                    // Banding applies when the band flag equals i10. The segment loads its own
                    // band rules only if it is also a base segment (i92) or its same-as-base flag
                    // equals i11; otherwise the current band map is reused.
                    var vBandApplicationFlag = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "BandStructureAppliesFromMap"));
                    var vSameBandStructureAsBaseFlag = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "SameBandStructureAsBaseFromMap"));
                    if (vBandApplicationFlag == i10 && (vSameBandStructureAsBaseFlag == i11 || vSegmentProductCode == i92))
                    {
                        var vGenericShortName = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "GenericShortNameFromMap"));
                        // The rules are looked up by the segment's generic short name. They are
                        // stored per segment and also become the working map used for band
                        // calculations in this and later iterations.
                        vSegmentBandsCalculationRulesMap = (Dictionary<string, object>)Function_ULIllustrationGetSegmentBandsRules.Execute(illusCtx, vGenericShortName);
                        var vSegmentBandsCalculationRulesMapIndex = "SegmentBandsCalculationRulesMap_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentBandsCalculationRulesMapIndex, vSegmentBandsCalculationRulesMap);
                    }

                    // Defaults to i14 when banding does not apply. Otherwise the band comes from
                    // the segment amount and the current band rules map.
                    var vBandCode = i14;
                    if (vBandApplicationFlag == i10)
                    {
                        vBandCode = Function_CalculateBand.Execute(illusCtx, vSegmentAmount, vSegmentBandsCalculationRulesMap);
                    }

                    // Only the segment named by the solve-for request reaches this block. It
                    // copies the calculation context into the solve collection so the solve can
                    // run without the segments collection.
                    if (vSegmentGUID == vSolveForSegmentGUID)
                    {
                        AsHelper.CollectionSetValue(vSolveForDataCollection, "IllustrationEffectiveDateKey", vIllustrationEffiveDate);
                        AsHelper.CollectionSetValue(vSolveForDataCollection, "ULProductCalculationRulesMapKey", vProductCalcRulesMap);
                        AsHelper.CollectionSetValue(vSolveForDataCollection, "ULSegmentCalculationRulesMapKey", vSegmentULCalcRulesMap);
                        AsHelper.CollectionSetValue(vSolveForDataCollection, "SegmentBandsCalculationRulesMapKey", vSegmentBandsCalculationRulesMap);
                        // Maximum and minimum coverage amounts come straight from the segment and
                        // are stored alongside the context. Each solve type uses one of them to
                        // pick the band.
                        var vMaxCovAmt = AsHelper.ToDouble(AsHelper.GetProperty(segmentItem2, "MaxCovAmt"));
                        var vMinCovAmt = AsHelper.ToDouble(AsHelper.GetProperty(segmentItem2, "MinCovAmt"));
                        AsHelper.CollectionSetValue(vSolveForDataCollection, "MaxCovAmtKey", vMaxCovAmt);
                        AsHelper.CollectionSetValue(vSolveForDataCollection, "MinCovAmtKey", vMinCovAmt);
                        // Re-reads the amount stored under SegmentAmount_ a few steps earlier in
                        // this iteration. That write must come before this read.
                        vSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vSegmentAmountIndex));
                        // For i67 the band is chosen from the maximum coverage amount, and the
                        // trial amount becomes that band's minimum. Example: if the band rules
                        // place the maximum in band B, the trial amount is
                        // BandMinimumAmount_B_FromMap, and it replaces the working segment amount.
                        if (vTargetSolveType == i67)
                        {
                            vBandCode = Function_CalculateBand.Execute(illusCtx, vMaxCovAmt, vSegmentBandsCalculationRulesMap);
                            AsHelper.CollectionSetValue(vSolveForDataCollection, "TargetSolveBandCodeKey", vBandCode);
                            var vBandAmtByBand = Convert.ToString("BandMinimumAmount_" + vBandCode + "_FromMap");
                            vSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(vSegmentBandsCalculationRulesMap, vBandAmtByBand));
                            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentAmountIndex, vSegmentAmount);
                            AsHelper.CollectionSetValue(vSolveForDataCollection, "TrialAmountKey", vSegmentAmount);
                        }

                        // For i66 the band comes from the minimum coverage amount, and the trial
                        // amount is that band's maximum, read from
                        // BandMaximumAmount_<band>_FromMap. As in the i67 case, the working
                        // SegmentAmount_ entry is overwritten while the "Original" one is kept.
                        if (vTargetSolveType == i66)
                        {
                            vBandCode = Function_CalculateBand.Execute(illusCtx, vMinCovAmt, vSegmentBandsCalculationRulesMap);
                            AsHelper.CollectionSetValue(vSolveForDataCollection, "TargetSolveBandCodeKey", vBandCode);
                            var vBandAmtByBand = "BandMaximumAmount_" + vBandCode + "_FromMap";
                            vSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(vSegmentBandsCalculationRulesMap, vBandAmtByBand));
                            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentAmountIndex, vSegmentAmount);
                            AsHelper.CollectionSetValue(vSolveForDataCollection, "TrialAmountKey", vSegmentAmount);
                        }

                        // Writes the updated solve collection back under its request key, then
                        // writes the arrays collection back into the top-level input so the
                        // changes are visible from there.
                        AsHelper.CollectionSetValue(vInputArraysCollection, vSolveForCollectionIndex, vSolveForDataCollection);
                        AsHelper.CollectionSetValue(IllustrationInputDataCollection, "InputArraysCollectionKey", vInputArraysCollection);
                    }

                    var vSegmentBandCodeIndex = "SegmentBandCode_" + vSegmentGUID;
                    // Stored after any solve-for change, so the target solve segment records the
                    // band picked from its coverage limit, not the band of its policy amount.
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentBandCodeIndex, vBandCode);
                    // Segments other than i92 keep the default i1. Base segments compute their
                    // value from the roles and the collections, including the segments collection
                    // as filled so far.
                    var vEffAdditionalCOI = i1;
                    if (vSegmentProductCode == i92)
                    {
                        vEffAdditionalCOI = Function_ULIllustrationCalcEffAdditionalCOI.Execute(illusCtx, vSegmentRolesGUIDArray, vSegmentRolesDataCollection, IllustrationInputDataCollection, vInputSegmentsDataCollection, vSegmentGUID);
                    }

                    var vEffAdditionalCOIIndex = "EffAdditionalCOI_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vEffAdditionalCOIIndex, vEffAdditionalCOI);
                    // The base segment's value is also put at top level. With more than one base
                    // segment, the last one processed is the value that remains there.
                    if (vSegmentProductCode == i92)
                    {
                        AsHelper.CollectionSetValue(IllustrationInputDataCollection, "EffAdditionalCOIKey", vEffAdditionalCOI);
                    }

                    // Calculated for every segment and stored under EffPermTableRating_. The same
                    // key is read back further down to build its text form.
                    var vEffPermTableRating = Function_ULIllustrationCalcEffPermTableRating.Execute(illusCtx, vSegmentRolesGUIDArray, vSegmentRolesDataCollection, vInputSegmentsDataCollection, vSegmentGUID);
                    var vEffPermTableRatingIndex = "EffPermTableRating_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vEffPermTableRatingIndex, vEffPermTableRating);
                    if (vSegmentProductCode == i92)
                    {
                        AsHelper.CollectionSetValue(IllustrationInputDataCollection, "EffPermTableRatingKey", vEffPermTableRating);
                    }

                    // A new empty dictionary is stored per COI calculation type, not per segment.
                    // Every segment of the same type replaces the entry with a fresh empty
                    // dictionary.
                    var vAdditionalCOICollection = new Dictionary<string, object>();
                    var vCoiCalculationType = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "COICalculationTypeFromMap"));
                    var vAdditionalCOICollectionKeyPerCoiCalculationType = "AdditionalCOICollection_" + vCoiCalculationType;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vAdditionalCOICollectionKeyPerCoiCalculationType, vAdditionalCOICollection);
                    var vSegmentYear = AsHelper.ToInt(AsHelper.GetProperty(segmentItem2, "SegmentYear"));
                    var vSegmentYearIndex = "SegmentYear_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentYearIndex, vSegmentYear);
                    var vSegmentIssueDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(segmentItem2, "SegmentIssueDate"));
                    // Starts as vMonthsToIllus entries of i3. Function_CreateTriggerArray fills it
                    // through the ref argument, using the segment issue date as both the start and
                    // end date.
                    List<int?> vSegmentActivationTriggerArray = new List<int?>(AsHelper.ToInt(vMonthsToIllus));
                    vSegmentActivationTriggerArray.AddRange(Enumerable.Repeat<int?>(i3, AsHelper.ToInt(vMonthsToIllus)));
                    vRetFlag = Function_CreateTriggerArray.Execute(illusCtx, vSegmentIssueDate, vSegmentIssueDate, vIllustrationStartDate, i24, vMonthsToIllus, i24, ref vSegmentActivationTriggerArray);
                    var vSegmentActivationTriggerArrayIndex = "SegmentActivationTriggerArray_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentActivationTriggerArrayIndex, vSegmentActivationTriggerArray);
                    // The illustration source decides how the expiry date is found. Sources that
                    // match neither literal below leave the expiry date unchanged from the
                    // previous value.
                    var vIllustrationSource = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "IllustrationSource"));
                    var vEffIssueAgeIndex = "EffIssueAge_" + vSegmentGUID;
                    int vEffIssueAge = i3;
                    // With this source the expiry date is taken straight from the segment's
                    // SegmentExpiryDate property.
                    if (vIllustrationSource == "IE")
                    {
                        vSegmentExpiryDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(segmentItem2, "SegmentExpiryDate"));
                    }

                    // With this source the expiry date is derived. Each product code either sets
                    // an expiry age, which the block at the end converts using the effective issue
                    // age, or sets the date directly and leaves vExpiryAge at 0.
                    if (vIllustrationSource == "PEGA")
                    {
                        var vExpiryAge = AsHelper.ToInt(0);
                        // The checks are independent ifs, not else-ifs, so a product code that
                        // matched more than one literal would keep the last assignment. Example:
                        // an i94 segment gets expiry age 70, and with effective issue age 45 the
                        // block at the end adds 25 years to the issue date.
                        if (vSegmentProductCode == i92)
                        {
                            vExpiryAge = AsHelper.ToInt(100);
                        }

                        if (vSegmentProductCode == i94)
                        {
                            vExpiryAge = AsHelper.ToInt(70);
                        }

                        if (vSegmentProductCode == i96)
                        {
                            vExpiryAge = AsHelper.ToInt(60);
                        }

                        if (vSegmentProductCode == i95)
                        {
                            vExpiryAge = AsHelper.ToInt(55);
                        }

                        if (vSegmentProductCode == i99)
                        {
                            vExpiryAge = AsHelper.ToInt(85);
                        }

                        if (vSegmentProductCode == i100)
                        {
                            vExpiryAge = AsHelper.ToInt(85);
                        }

                        // i93 expiry is capped at 20 years and at attained age 70, with a floor of
                        // 0. Example: issue age 45 gives min(20, 25) = 20 years; issue age 55
                        // gives 15; issue age 75 gives max(0, −5) = 0, so the expiry equals the
                        // issue date.
                        if (vSegmentProductCode == i93)
                        {
                            vEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vEffIssueAgeIndex));
                            var vExpiryYears = AsHelper.MaxOf(0, AsHelper.MinOf(20, 70 - vEffIssueAge));
                            vSegmentExpiryDate = AsHelper.YearsAdd(vSegmentIssueDate, vExpiryYears);
                        }

                        // For i97 the expiry depends on the base segments. The inner loop scans
                        // every base segment of the same policy, tracks the lowest base effective
                        // issue age (starting from 100) and notes whether any base is 18 or older.
                        if (vSegmentProductCode == i97)
                        {
                            var vMinBaseIssueAge = AsHelper.ToInt(100);
                            var vHasAdultBase = i9;
                            foreach (SegmentDcl baseSegmentItem in vInputPolicy.Segments)
                            {
                                object baseSegmentItem2 = baseSegmentItem;
                                var baseSegmentPolicyGUID = Convert.ToString(AsHelper.GetProperty(baseSegmentItem2, "PolicyGUID"));
                                if (baseSegmentPolicyGUID == vPolicyGUID)
                                {
                                    var baseSegmentProductCode = Convert.ToString(AsHelper.GetProperty(baseSegmentItem2, "ProductCode"));
                                    if (baseSegmentProductCode == i92)
                                    {
                                        var baseSegmentGUID = Convert.ToString(AsHelper.GetProperty(baseSegmentItem2, "SegmentGUID"));
                                        var baseEffIssueAgeIndex = "EffIssueAge_" + baseSegmentGUID;
                                        // The base segments' EffIssueAge_ entries are read from
                                        // the collection, not computed here, so they must be
                                        // present for every base segment, including ones the outer
                                        // loop has not reached yet.
                                        var baseEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vInputSegmentsDataCollection, baseEffIssueAgeIndex));
                                        vMinBaseIssueAge = AsHelper.MinOf(vMinBaseIssueAge, baseEffIssueAge);
                                        if (baseEffIssueAge >= 18)
                                        {
                                            vHasAdultBase = i8;
                                        }
                                    }
                                }
                            }

                            // With no adult base, expiry is the earlier of this segment's age 60
                            // and the youngest base reaching 25. Example: own age 30 and youngest
                            // base age 5 give min(30, 20) = 20 years after the issue date.
                            if (vHasAdultBase == i9)
                            {
                                vEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vEffIssueAgeIndex));
                                var vYearsToAge60 = 60 - vEffIssueAge;
                                var vYearsToBaseAge25 = 25 - vMinBaseIssueAge;
                                vSegmentExpiryDate = AsHelper.YearsAdd(vSegmentIssueDate, AsHelper.MinOf(vYearsToAge60, vYearsToBaseAge25));
                            }

                            // With an adult base the expiry age becomes 60, and the age conversion
                            // at the end of this block sets the date.
                            if (vHasAdultBase == i8)
                            {
                                vExpiryAge = AsHelper.ToInt(60);
                            }
                        }

                        // i98 segments expire a fixed 10 years after their issue date, whatever
                        // the issue age.
                        if (vSegmentProductCode == i98)
                        {
                            vSegmentExpiryDate = AsHelper.YearsAdd(vSegmentIssueDate, 10);
                        }

                        // Runs only when a product code above set an age. Example: expiry age 85
                        // and effective issue age 40 add 45 years to the segment issue date.
                        if (vExpiryAge > 0)
                        {
                            vEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vEffIssueAgeIndex));
                            var vYearsToExpiry = vExpiryAge - vEffIssueAge;
                            vSegmentExpiryDate = AsHelper.YearsAdd(vSegmentIssueDate, vYearsToExpiry);
                        }
                    }

                    // Built with the same call shape as the activation array, but with the expiry
                    // date as both start and end date, so the maturity flag depends on the expiry
                    // date chosen above.
                    List<int?> vSegmentMaturityTriggerArray = new List<int?>(AsHelper.ToInt(vMonthsToIllus));
                    vSegmentMaturityTriggerArray.AddRange(Enumerable.Repeat<int?>(i3, AsHelper.ToInt(vMonthsToIllus)));
                    vRetFlag = Function_CreateTriggerArray.Execute(illusCtx, vSegmentExpiryDate, vSegmentExpiryDate, vIllustrationStartDate, i24, vMonthsToIllus, i24, ref vSegmentMaturityTriggerArray);
                    var vSegmentMaturityTriggerArrayIndex = "SegmentMaturityTriggerArray_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentMaturityTriggerArrayIndex, vSegmentMaturityTriggerArray);
                    // The active period ends one year before expiry. Example: expiry 30 years
                    // after issue gives an active end date 29 years after issue.
                    var vSegmentActiveEndDate = AsHelper.YearsAdd(vSegmentExpiryDate, -1);
                    var vSegmentTermYears = i3;
                    // For i99 and i100 the term runs to age 85 instead. Example: effective issue
                    // age 40 gives 45 term years, and the active end date is 44 years after issue.
                    if (vSegmentProductCode == i99 || vSegmentProductCode == i100)
                    {
                        var vTermMaturityAge = AsHelper.ToInt(85);
                        vEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vEffIssueAgeIndex));
                        vSegmentTermYears = vTermMaturityAge - vEffIssueAge;
                        vSegmentActiveEndDate = AsHelper.YearsAdd(vSegmentIssueDate, vSegmentTermYears - 1);
                    }

                    // Built with i23 and vYearsToIllus, from the issue date to the active end
                    // date. Compare this with the monthly calls that use i24 and vMonthsToIllus.
                    List<int?> vSegmentActiveTriggerArray = new List<int?>(AsHelper.ToInt(vMonthsToIllus));
                    vSegmentActiveTriggerArray.AddRange(Enumerable.Repeat<int?>(i3, AsHelper.ToInt(vMonthsToIllus)));
                    vRetFlag = Function_CreateTriggerArray.Execute(illusCtx, vSegmentIssueDate, vSegmentActiveEndDate, vIllustrationStartDate, i23, vYearsToIllus, i23, ref vSegmentActiveTriggerArray);
                    // Term segments whose term outlasts the illustration get one extra i12 entry
                    // per missing year. Example: 45 term years and 30 illustrated years append 15
                    // active flags after the entries already filled.
                    if (vSegmentProductCode == i99 || vSegmentProductCode == i100)
                    {
                        if (vYearsToIllus < vSegmentTermYears)
                        {
                            var vActiveFlag = i12;
                            var vExtraYears = vSegmentTermYears - vYearsToIllus;
                            for (int k = 0; k < vExtraYears; k++)
                            {
                                vSegmentActiveTriggerArray.Add(vActiveFlag);
                            }
                        }
                    }

                    var vSegmentActiveTriggerArrayIndex = "SegmentActiveTriggerArray_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentActiveTriggerArrayIndex, vSegmentActiveTriggerArray);
                    // Same call shape as the maturity array, keyed on the segment's paid-up date
                    // taken from its property.
                    var vSegmentPaidUpDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(segmentItem2, "SegmentPaidUpDate"));
                    List<int?> vSegmentPaidUpTriggerArray = new List<int?>(AsHelper.ToInt(vMonthsToIllus));
                    vSegmentPaidUpTriggerArray.AddRange(Enumerable.Repeat<int?>(i3, AsHelper.ToInt(vMonthsToIllus)));
                    vRetFlag = Function_CreateTriggerArray.Execute(illusCtx, vSegmentPaidUpDate, vSegmentPaidUpDate, vIllustrationStartDate, i24, vMonthsToIllus, i24, ref vSegmentPaidUpTriggerArray);
                    var vSegmentPaidUpTriggerArrayIndex = "SegmentPaidUpTriggerArray_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentPaidUpTriggerArrayIndex, vSegmentPaidUpTriggerArray);
                    // Runs from the issue date to the expiry date with i23 and i24 as its two step
                    // arguments. It is stored as the segment's anniversary flags.
                    List<int?> vSegmentAnniversaryArray = new List<int?>(AsHelper.ToInt(vMonthsToIllus));
                    vSegmentAnniversaryArray.AddRange(Enumerable.Repeat<int?>(i3, AsHelper.ToInt(vMonthsToIllus)));
                    vRetFlag = Function_CreateTriggerArray.Execute(illusCtx, vSegmentIssueDate, vSegmentExpiryDate, vIllustrationStartDate, i23, vMonthsToIllus, i24, ref vSegmentAnniversaryArray);
                    var vSegmentAnniversaryArrayIndex = "SegmentAnniversaryArray_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentAnniversaryArrayIndex, vSegmentAnniversaryArray);
                    List<int?> vSegmentRenewalTriggerArray = new List<int?>(AsHelper.ToInt(vMonthsToIllus));
                    vSegmentRenewalTriggerArray.AddRange(Enumerable.Repeat<int?>(i3, AsHelper.ToInt(vMonthsToIllus)));
                    // Renewal flags are built only when automatic renewal equals i10, using the
                    // segment's COI structure code as the step argument. Otherwise the array stays
                    // as vMonthsToIllus entries of i3.
                    var vAutomaticRenewalFlag = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "AutomaticRenewalFromMap"));
                    var vCOIStructure = string.Empty;
                    if (vAutomaticRenewalFlag == i10)
                    {
                        vCOIStructure = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "COIStructureFromMap"));
                        vRetFlag = Function_CreateTriggerArray.Execute(illusCtx, vSegmentIssueDate, vSegmentExpiryDate, vIllustrationStartDate, vCOIStructure, vMonthsToIllus, i24, ref vSegmentRenewalTriggerArray);
                        // The first entry is forced to i13, so the first illustrated month is
                        // never flagged as a renewal even if the generated array marks it.
                        vSegmentRenewalTriggerArray[i3] = i13;
                    }

                    var vSegmentRenewalTriggerArrayIndex = "SegmentRenewalTriggerArray_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentRenewalTriggerArrayIndex, vSegmentRenewalTriggerArray);
                    var vSegmentCoiIndex = "SegmentCOI_" + vSegmentGUID;
                    // Both the current and full-year COI entries start at i2 for every segment.
                    // Later calculation steps read these keys.
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentCoiIndex, i2);
                    var vFullYearSegmentCoiIndex = "FullYearSegmentCOI_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vFullYearSegmentCoiIndex, i2);
                    // Only base segments get issue face and layer entries. The face added to the
                    // total is the working amount, so a solve-for target adds its band-limit trial
                    // amount instead of the policy amount.
                    if (vSegmentProductCode == i92){
                        vPrimaryBaseCount++;
                        var vIssueFaceAmountIndex = "IssueFaceAmount_" + vSegmentGUID;
                        var vIssueFaceAmount = vSegmentAmount;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vIssueFaceAmountIndex, vIssueFaceAmount);
                        vTotalFaceAmount = vTotalFaceAmount + vIssueFaceAmount;
                        var vIssueLayerNPRRateIndex = "IssueLayerNPRRate_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vIssueLayerNPRRateIndex, i2);
                        var vIndexedLayersFaceAmountArrIndex = "IndexedLayersFaceAmountArray_" + vSegmentGUID;
                        // Each indexed and exempt layer array is stored empty (its capacity and
                        // repeat count are 0), and the issue-layer NPR rate and blended COI rate
                        // start at i2.
                        List<double?> vIndexedLayersFaceAmountArr = new List<double?>(AsHelper.ToInt(0));
                        vIndexedLayersFaceAmountArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vIndexedLayersFaceAmountArrIndex, vIndexedLayersFaceAmountArr);
                        var vIndexedLayersRunningNPRRateArrIndex = "IndexedLayersRunningNPRRateArray_" + vSegmentGUID;
                        List<double?> vIndexedLayersRunningNPRRateArr = new List<double?>(AsHelper.ToInt(0));
                        vIndexedLayersRunningNPRRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vIndexedLayersRunningNPRRateArrIndex, vIndexedLayersRunningNPRRateArr);
                        var vIndexedLayersIssueAgeArrIndex = "IndexedLayersIssueAgeArray_" + vSegmentGUID;
                        List<int?> vIndexedLayersIssueAgeArr = new List<int?>(AsHelper.ToInt(0));
                        vIndexedLayersIssueAgeArr.AddRange(Enumerable.Repeat<int?>(i3, AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vIndexedLayersIssueAgeArrIndex, vIndexedLayersIssueAgeArr);
                        var vIndexedLayersDurationArrIndex = "IndexedLayersDurationArray_" + vSegmentGUID;
                        List<int?> vIndexedLayersDurationArr = new List<int?>(AsHelper.ToInt(0));
                        vIndexedLayersDurationArr.AddRange(Enumerable.Repeat<int?>(i3, AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vIndexedLayersDurationArrIndex, vIndexedLayersDurationArr);
                        var vExemptLayersFaceAmountArrIndex = "ExemptLayersFaceAmountArray_" + vSegmentGUID;
                        List<double?> vExemptLayersFaceAmountArr = new List<double?>(AsHelper.ToInt(0));
                        vExemptLayersFaceAmountArr.AddRange(Enumerable.Repeat<double?>(i3, AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vExemptLayersFaceAmountArrIndex, vExemptLayersFaceAmountArr);
                        var vExemptLayersRunningNPRRateArrIndex = "ExemptLayersRunningNPRRateArray_" + vSegmentGUID;
                        List<double?> vExemptLayersRunningNPRRateArr = new List<double?>(AsHelper.ToInt(0));
                        vExemptLayersRunningNPRRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vExemptLayersRunningNPRRateArrIndex, vExemptLayersRunningNPRRateArr);
                        var vExemptLayersIssueAgeArrIndex = "ExemptLayersIssueAgeArray_" + vSegmentGUID;
                        List<int?> vExemptLayersIssueAgeArr = new List<int?>(AsHelper.ToInt(0));
                        vExemptLayersIssueAgeArr.AddRange(Enumerable.Repeat<int?>(i3, AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vExemptLayersIssueAgeArrIndex, vExemptLayersIssueAgeArr);
                        var vExemptLayersDurationArrIndex = "ExemptLayersDurationArray_" + vSegmentGUID;
                        List<int?> vExemptLayersDurationArr = new List<int?>(AsHelper.ToInt(0));
                        vExemptLayersDurationArr.AddRange(Enumerable.Repeat<int?>(i3, AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vExemptLayersDurationArrIndex, vExemptLayersDurationArr);
                        var vSegmentBlendedCOIRateIndex = "SegmentBlendedCOIRate_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSegmentBlendedCOIRateIndex, i2);
                    }

                    // Each segment lands in exactly one of the base and coverage-option lists. The
                    // term lists below are extra groupings that overlap with the coverage-option
                    // list.
                    if (vSegmentProductCode == i92){
                        AsHelper.AppendTo(ref vBaseSegmentsGUIDArray, vSegmentGUID);
                    }

                    if (vSegmentProductCode != i92)
                    {
                        AsHelper.AppendTo(ref vCovOptionsSegmentsGUIDArray, vSegmentGUID);
                    }

                    // An i99 segment joins the main-insured term list only when the policy-level
                    // base lives type equals i33. Its own lives type does not matter here.
                    if (vSegmentProductCode == i99 && vBaseLivesType == i33)
                    {
                        AsHelper.AppendTo(ref vMainInsuredTermSegmentsGUIDArray, vSegmentGUID);
                    }

                    if (vSegmentProductCode == i99 || vSegmentProductCode == i100)
                    {
                        AsHelper.AppendTo(ref vTermSegmentsGUIDArray, vSegmentGUID);
                    }

                    // Effective gender, tobacco basis and issue age are read from the segments
                    // collection, so whatever computed them must have run before this method. They
                    // are rate criteria for every lookup below.
                    var vSexClassIndex = "EffGender_" + vSegmentGUID;
                    var vEffGender = Convert.ToString(AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vSexClassIndex));
                    var vTobaccoClassIndex = "EffTobaccoPremiumBasis_" + vSegmentGUID;
                    var vEffTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vTobaccoClassIndex));
                    vEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vEffIssueAgeIndex));
                    var vEffIssueAgeToText = AsHelper.ToText(vEffIssueAge);
                    var vEffPermTableRatingIndx = "EffPermTableRating_" + vSegmentGUID;
                    var vEffPermTableRating2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vEffPermTableRatingIndx));
                    // The rating is scaled by 100 before the integer conversion and text form.
                    // Example: a rating of 1.5 gives "150".
                    var vEffPermTableRatingToText = AsHelper.ToText(AsHelper.ToInteger(vEffPermTableRating2 * 100));
                    vCOIStructure = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "COIStructureFromMap"));
                    var vIsJuvenilePart = false;
                    // The segment counts as juvenile when its effective issue age is strictly
                    // below the product's limit. Example: with a limit of 18, age 17 is juvenile
                    // and age 18 is not.
                    var vJuvenileIssueAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(vProductCalcRulesMap, "JuvenileIssueAgeLimitFromMap"));
                    if (vEffIssueAge < vJuvenileIssueAgeLimit){
                        vIsJuvenilePart = true;
                    }

                    // If the juvenile tobacco class equals the segment's own basis, it becomes
                    // "NA", the same text as i14. Every juvenile lookup below is then skipped and
                    // the juvenile arrays keep the adult values.
                    var vJuvenileTobaccoForCOI = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "JuvenileTobaccoForCOIFromMap"));
                    if (vJuvenileTobaccoForCOI == vEffTobaccoPremiumBasis){
                        vJuvenileTobaccoForCOI = "NA";
                    }

                    vCoiCalculationType = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "COICalculationTypeFromMap"));
                    var vRateDescriptionPrefix = string.Empty;
                    var vSegmentSubType = string.Empty;
                    //COI Array Logic - starts here
                    if (vCoiCalculationType == i59){
                        vSegmentSubType = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "SegmentSubTypeFromMap"));
                        vCOIStructure = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "COIStructureFromMap"));
                        vRateDescriptionPrefix = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "RateDescriptionPrefixFromMap"));
                        var vCOIPerMilValue = (double) 0;
                        // Each request is created and disposed in its own using block. The
                        // criteria are set by name before GetRate, and Init_Renew is i17 for the
                        // initial rate.
                        using (var vCOIPerMilGuaranteesRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vRateDescriptionPrefix, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                        {
                            vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                            vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vEffTobaccoPremiumBasis);
                            vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", vEffIssueAge);
                            vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("Band", vBandCode);
                            vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", vCOIStructure);
                            vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", i17);
                            vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", vSegmentSubType);
                            vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", vSegmentLivesType);
                            vCOIPerMilValue = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(vCOIPerMilGuaranteesRequest);
                        }

                        var vSecondaryCOIPerMilValue = i2;
                        var vSecondarySegmentSubType = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "SecondarySegmentSubTypeFromMap"));
                        // A secondary rate is looked up only when a secondary sub-type is
                        // configured. It differs from the main lookup only in the OwnerWaiverType
                        // criterion.
                        if (vSecondarySegmentSubType != i14)
                        {
                            using (var vCOIPerMilGuaranteesRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vRateDescriptionPrefix, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                            {
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vEffTobaccoPremiumBasis);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", vEffIssueAge);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("Band", vBandCode);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", vCOIStructure);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", i17);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", vSecondarySegmentSubType);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", vSegmentLivesType);
                                vSecondaryCOIPerMilValue = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(vCOIPerMilGuaranteesRequest);
                            }
                        }

                        // The juvenile per-mil rate starts as the adult rate and is replaced only
                        // for a juvenile segment with a juvenile tobacco class other than i14.
                        var vJvCOIPerMilValue = vCOIPerMilValue;
                        if (vIsJuvenilePart == true && vJuvenileTobaccoForCOI != i14)
                        {
                            using (var vCOIPerMilGuaranteesRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vRateDescriptionPrefix, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                            {
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vJuvenileTobaccoForCOI);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", vEffIssueAge);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("Band", vBandCode);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", vCOIStructure);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", i17);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", vSegmentSubType);
                                vCOIPerMilGuaranteesRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", vSegmentLivesType);
                                vJvCOIPerMilValue = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(vCOIPerMilGuaranteesRequest);
                            }
                        }

                        vAutomaticRenewalFlag = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "AutomaticRenewalFromMap"));
                        var vCOIDurationDesign = AsHelper.ToInt(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "COIDurationDesignFromMap"));
                        List<double?> vRenewalCOIRateArr = new List<double?>();
                        List<double?> vRenewalJuvenileCOIRateArr = new List<double?>();
                        // With automatic renewal, 99 renewal rates are fetched with Init_Renew i18
                        // and no IssueAge criterion. The loop below indexes them by attained age,
                        // not by policy year.
                        if (vAutomaticRenewalFlag == i10)
                        {
                            vRenewalCOIRateArrCount = AsHelper.ToInt(99);
                            vRenewalCOIRateArr = new List<double?>(AsHelper.ToInt(vRenewalCOIRateArrCount));
                            vRenewalCOIRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vRenewalCOIRateArrCount)));
                            using (var vRenewalCOIRateArrRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vRateDescriptionPrefix, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                            {
                                vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                                vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vEffTobaccoPremiumBasis);
                                vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Band", vBandCode);
                                vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", vCOIStructure);
                                vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", i18);
                                vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", vSegmentSubType);
                                vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", vSegmentLivesType);
                                vRenewalCOIRateArr = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(vRenewalCOIRateArrRequest, i3, vRenewalCOIRateArrCount);
                            }

                            var vRenewalCOIRateArrIndex = "RenewalCOIRateArray_" + vSegmentGUID;
                            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vRenewalCOIRateArrIndex, vRenewalCOIRateArr);

                            // The juvenile renewal array starts as a DeepClone of the adult array,
                            // and the juvenile lookup may replace it. It is stored even when no
                            // juvenile lookup runs.
                            vRenewalJuvenileCOIRateArr = AsHelper.DeepClone(vRenewalCOIRateArr);
                            if (vIsJuvenilePart == true && vJuvenileTobaccoForCOI != i14)
                            {
                                using (var vRenewalCOIRateArrRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vRateDescriptionPrefix, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                                {
                                    vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                                    vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vJuvenileTobaccoForCOI);
                                    vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Band", vBandCode);
                                    vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", vCOIStructure);
                                    vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", i18);
                                    vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", vSegmentSubType);
                                    vRenewalCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", vSegmentLivesType);
                                    vRenewalJuvenileCOIRateArr = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(vRenewalCOIRateArrRequest, i3, vRenewalCOIRateArrCount);
                                }
                            }

                            var vRenewalJuvenileCOIRateArrIndex = "RenewalJuvenileCOIRateArray_" + vSegmentGUID;
                            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vRenewalJuvenileCOIRateArrIndex, vRenewalJuvenileCOIRateArr);
                        }

                        // The COI arrays cover the illustrated years, except for i99 and i100,
                        // which run to the product maturity age. Example: maturity age 85 and
                        // issue age 40 give 45 entries.
                        var vTotalArrayCount = vYearsToIllus;
                        if (vSegmentProductCode == i100 || vSegmentProductCode == i99)
                        {
                            var vMaturityAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vProductCalcRulesMap, "MaturityAgeFromMap"));
                            vTotalArrayCount = vMaturityAge - vEffIssueAge;
                        }

                        vCOIRateArr = new List<double?>(AsHelper.ToInt(vTotalArrayCount));
                        vCOIRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vTotalArrayCount)));
                        vJuvenileCOIRateArr = new List<double?>(AsHelper.ToInt(vTotalArrayCount));
                        vJuvenileCOIRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vTotalArrayCount)));
                        List<double?> vSecondaryCOIRateArr = new List<double?>(AsHelper.ToInt(vTotalArrayCount));
                        vSecondaryCOIRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vTotalArrayCount)));
                        // This issue age comes from the top-level collection, not from the
                        // segment. It drives only the juvenile paid-up cutoff in the loop.
                        var vITIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "EffIssueAgeKey"));
                        var vPayableFromAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "PayableFromAgeFromMap"));
                        var vCOIRenewalLimitAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "COIRenewalLimitAgeFromMap"));
                        var vMaximumPaidUpAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "MaximumPaidUpAgeFromMap"));
                        var vSecondaryMaximumPaidUpAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "SecondaryMaximumPaidUpAgeFromMap"));
                        var vJuvenileMaximumPaidUpAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "JuvenileMaximumPaidUpAgeFromMap"));
                        var vCOIPerMil = i2;
                        var vSecondaryCOIPerMil = i2;
                        var vJvCOIPerMil = i2;
                        // Counts policy years since the last renewal and is reset to i0 when a
                        // renewal happens. vFirstDeath makes the initial rates switch on once, at
                        // the payable-from age.
                        var vOneRoleDuration = i3;
                        var vFirstDeath = true;
                        // Rates stay at i2 until the attained age reaches the payable-from age.
                        // Example: issue age 10 and payable from 18 give zeros for years 0–7 and
                        // the initial rates from year 8 on; the duration count still starts at
                        // year 0.
                        for (int j = i3; j < vTotalArrayCount; j++){
                            vOneRoleDuration++;
                            var vOneRoleAge = vEffIssueAge + j;
                            if (vOneRoleAge >= vPayableFromAge && vFirstDeath == true)
                            {
                                vFirstDeath = false;
                                vCOIPerMil = vCOIPerMilValue;
                                vSecondaryCOIPerMil = vSecondaryCOIPerMilValue;
                                vJvCOIPerMil = vJvCOIPerMilValue;
                            }

                            // With renewal and a design of 10 years, the counter reaches 11 in
                            // year 10. It resets to 1 and the renewal rate at the attained age
                            // (issue age 30 gives index 40) is used until the next reset ten years
                            // later.
                            if (vAutomaticRenewalFlag == i10 && vOneRoleDuration > vCOIDurationDesign)
                            {
                                //Use Renewal rates only before the renewal limit age
                                vOneRoleDuration = i0;
                                // A renewal past the limit age sets the rates to i2. The rates are
                                // then held until the next renewal point, and later paid-up checks
                                // can also zero them.
                                if (vOneRoleAge <= vCOIRenewalLimitAge)
                                {
                                    vCOIPerMil = AsHelper.ToDouble(AsHelper.ItemAtIndex(vRenewalCOIRateArr, vOneRoleAge));
                                    vJvCOIPerMil = AsHelper.ToDouble(AsHelper.ItemAtIndex(vRenewalJuvenileCOIRateArr, vOneRoleAge));
                                }

                                if (vOneRoleAge > vCOIRenewalLimitAge)
                                {
                                    vCOIPerMil = i2;
                                    vJvCOIPerMil = i2;
                                }
                            }

                            // Without automatic renewal the counter never resets, so once it
                            // passes the design duration every later year is zero. Secondary rates
                            // are not affected by this check.
                            if (vAutomaticRenewalFlag == i11 && vOneRoleDuration > vCOIDurationDesign)
                            {
                                //COI Duration design exceeded, so no COIs
                                vCOIPerMil = i2;
                                vJvCOIPerMil = i2;
                            }

                            // The paid-up checks come after the renewal step so they override it
                            // in the same year. A renewal rate fetched after the maximum paid-up
                            // age is replaced by i2 before it is written.
                            if (vOneRoleAge >= vMaximumPaidUpAge)
                            {
                                //At and beyond maximum paid up age, no more COI
                                vCOIPerMil = i2;
                                vJvCOIPerMil = i2;
                            }

                            if (vOneRoleAge >= vSecondaryMaximumPaidUpAge)
                            {
                                //At and beyond secondary maximum paid up age, no more COI
                                vSecondaryCOIPerMil = i2;
                            }

                            // The juvenile cutoff applies only when the top-level issue age is at
                            // or below the juvenile issue limit and the juvenile paid-up age is
                            // below 100. It then zeros all three rates from that attained age on.
                            if (vITIssueAge <= vJuvenileIssueAgeLimit && vJuvenileMaximumPaidUpAge < 100)
                            {
                                var vJvOneRoleAge = vITIssueAge + j;
                                if (vJvOneRoleAge >= vJuvenileMaximumPaidUpAge)
                                {
                                    //At and beyond secondary basic juvenile maximum paid up age, no more COI
                                    vCOIPerMil = i2;
                                    vSecondaryCOIPerMil = i2;
                                    vJvCOIPerMil = i2;
                                }
                            }

                            // The rates are kept from one year to the next, so each entry is the
                            // last value set by any of the steps above, not a fresh lookup for
                            // year j.
                            vCOIRateArr[j] = vCOIPerMil;
                            vSecondaryCOIRateArr[j] = vSecondaryCOIPerMil;
                            vJuvenileCOIRateArr[j] = vJvCOIPerMil;
                        }

                        // The COI and juvenile arrays are each stored under both a working and an
                        // "Original" key. The secondary array is stored only on this path.
                        var vCOIRateArrIndex = "COIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vCOIRateArrIndex, vCOIRateArr);
                        var vOriginalCOIRateArrayIndex = "OriginalCOIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vOriginalCOIRateArrayIndex, vCOIRateArr);
                        var vSecondaryCOIRateArrIndex = "SecondaryCOIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vSecondaryCOIRateArrIndex, vSecondaryCOIRateArr);
                        var vJuvenileCOIRateArrIndex = "JuvenileCOIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vJuvenileCOIRateArrIndex, vJuvenileCOIRateArr);
                        var vODJuvenileCOIRateArrIndex = "OriginalJuvenileCOIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vODJuvenileCOIRateArrIndex, vJuvenileCOIRateArr);
                    }

                    // Type i60 fetches a yearly COI array from position i0 for vYearsToIllus
                    // entries, with the issue age sent as text. vRenewalCOIRateArrCount is reset
                    // to the year count.
                    if (vCoiCalculationType == i60){
                        vRateDescriptionPrefix = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "RateDescriptionPrefixFromMap"));
                        vRenewalCOIRateArrCount = vYearsToIllus;
                        vCOIRateArr = new List<double?>(AsHelper.ToInt(vRenewalCOIRateArrCount));
                        vCOIRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vRenewalCOIRateArrCount)));
                        using (var vCOIRateArrRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vRateDescriptionPrefix, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                        {
                            vCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                            vCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vEffTobaccoPremiumBasis);
                            vCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Band", vBandCode);
                            vCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", vSegmentLivesType);
                            vCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", vCOIStructure);
                            vCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", vEffIssueAgeToText);
                            vCOIRateArr = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(vCOIRateArrRequest, i0, vRenewalCOIRateArrCount);
                        }

                        var vCOIRateArrIndex = "COIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vCOIRateArrIndex, vCOIRateArr);
                        var vOriginalCOIRateArrayIndex = "OriginalCOIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vOriginalCOIRateArrayIndex, vCOIRateArr);
                        // The juvenile array defaults to a DeepClone of the adult array and is
                        // refetched only for a juvenile segment that has its own tobacco class.
                        vJuvenileCOIRateArr = AsHelper.DeepClone(vCOIRateArr);
                        if (vIsJuvenilePart == true && vJuvenileTobaccoForCOI != i14)
                        {
                            using (var vJuvenileCOIRateArrRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vRateDescriptionPrefix, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                            {
                                vJuvenileCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                                vJuvenileCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vJuvenileTobaccoForCOI);
                                vJuvenileCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Band", vBandCode);
                                vJuvenileCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", vSegmentLivesType);
                                vJuvenileCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", vCOIStructure);
                                vJuvenileCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", vEffIssueAge);
                                vJuvenileCOIRateArr = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(vJuvenileCOIRateArrRequest, i0, vRenewalCOIRateArrCount);
                            }
                        }

                        var vJuvenileCOIRateArrIndex = "JuvenileCOIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vJuvenileCOIRateArrIndex, vJuvenileCOIRateArr);
                        var vODJuvenileCOIRateArrIndex = "OriginalJuvenileCOIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vODJuvenileCOIRateArrIndex, vJuvenileCOIRateArr);
                    }

                    // Each base segment takes its default COI from the first entry of the adult
                    // array, or of the juvenile array for a juvenile segment. The value is rounded
                    // to 2 decimals.
                    if (vSegmentProductCode == i92)
                    {
                        vSecondaryBaseCount++;
                        var vBaseDefaultCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(vCOIRateArr, 0));
                        if (vIsJuvenilePart == true)
                        {
                            vBaseDefaultCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(vJuvenileCOIRateArr, 0));
                        }

                        // The first base segment fills the primary pair and the second fills the
                        // secondary pair. A third or later base segment changes neither. The
                        // coverage ID slot holds the segment GUID.
                        if (vSecondaryBaseCount == 1)
                        {
                            vPrimaryBaseDefaultCOI = AsHelper.ToDouble(AsHelper.Round(vBaseDefaultCOI, 2));
                            vPrimaryBaseCoverageID = vSegmentGUID;
                        }

                        if (vSecondaryBaseCount == 2)
                        {
                            vSecondaryBaseDefaultCOI = AsHelper.ToDouble(AsHelper.Round(vBaseDefaultCOI, 2));
                            vSecondaryBaseCoverageID = vSegmentGUID;
                        }
                    }

                    // These four entries are rewritten on every segment iteration. Until a base
                    // segment is processed they carry the 0 and i14 defaults.
                    AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PrimaryBaseDefaultCOIKey", vPrimaryBaseDefaultCOI);
                    AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PrimaryBaseCoverageIDKey", vPrimaryBaseCoverageID);
                    AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SecondaryBaseDefaultCOIKey", vSecondaryBaseDefaultCOI);
                    AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SecondaryBaseCoverageIDKey", vSecondaryBaseCoverageID);
                    // Guaranteed cash value rates default to vYearsToIllus zeros. They are fetched
                    // from the fixed "SLF_SUL_GCSV" function only when the segment flag equals i10
                    // and the base lives type is not i36.
                    var vCalculateGCSV = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "CalculateGCSVFromMap"));
                    List<double?> vGuaranteedCSVRateArr = new List<double?>(AsHelper.ToInt(vYearsToIllus));
                    vGuaranteedCSVRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vYearsToIllus)));
                    if (vCalculateGCSV == i10 && vBaseLivesType != i36)
                    {
                        var vGCSVFunction = "SLF_SUL_GCSV";
                        var vStartValue = i0;
                        var vEndValue = vYearsToIllus;
                        using (var vGuaranteedCSVRateArrRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vGCSVFunction, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                        {
                            vGuaranteedCSVRateArrRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", vCOIStructure);
                            vGuaranteedCSVRateArrRequest.RateCriteria.SetCriteriaFromMapping("LivesType", vBaseLivesType);
                            vGuaranteedCSVRateArrRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                            vGuaranteedCSVRateArrRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", vEffIssueAgeToText);
                            vGuaranteedCSVRateArr = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(vGuaranteedCSVRateArrRequest, vStartValue, vEndValue);
                        }
                    }

                    var vGuaranteedCSVRateArrIndex = "GuaranteedCSVRateArray_" + vSegmentGUID;
                    AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vGuaranteedCSVRateArrIndex, vGuaranteedCSVRateArr);
                    // Base segments always store level COI arrays. They stay all zeros unless
                    // surrender charges apply (flag i10), in which case they are copied or rebuilt
                    // depending on whether the COI structure is "LVL".
                    if (vSegmentProductCode == i92){
                        List<double?> vLevelCOIRateArr = new List<double?>(AsHelper.ToInt(vYearsToIllus));
                        vLevelCOIRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vYearsToIllus)));
                        List<double?> vLevelJuvenileCOIRateArr = new List<double?>(AsHelper.ToInt(vYearsToIllus));
                        vLevelJuvenileCOIRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vYearsToIllus)));
                        var vApplySurrenderChargeFlag = Convert.ToString(AsHelper.ItemAtIndex(vProductCalcRulesMap, "ApplySurrenderChargesFromMap"));
                        vCOIStructure = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "COIStructureFromMap"));
                        // When the structure is already "LVL", the level arrays are DeepClones of
                        // the COI arrays built above for this segment.
                        if (vApplySurrenderChargeFlag == i10 && vCOIStructure == "LVL"){
                            vLevelCOIRateArr = AsHelper.DeepClone(vCOIRateArr);
                            vLevelJuvenileCOIRateArr = AsHelper.DeepClone(vJuvenileCOIRateArr);
                        }

                        if (vApplySurrenderChargeFlag == i10 && vCOIStructure != "LVL"){
                            vRateDescriptionPrefix = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "RateDescriptionPrefixFromMap"));
                            // For the two named base rate prefixes, the level rate comes from the
                            // fixed level function. The juvenile level rate copies the adult one,
                            // with no separate juvenile lookup.
                            if (vRateDescriptionPrefix == "SLF_SULP_BASE_YRT" || vRateDescriptionPrefix == "SLF_SULP_BASE"){
                                vSegmentSubType = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "SegmentSubTypeFromMap"));
                                var COIStructure = Convert.ToString("LVL");
                                var vRateFunctionName = Convert.ToString("SLF_SULP_BASE_LVL");
                                using (var vLevelCOIPerMilRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vRateFunctionName, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                                {
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vEffTobaccoPremiumBasis);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", vEffIssueAge);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("Band", vBandCode);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructure);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", i17);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", vSegmentSubType);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", vSegmentLivesType);
                                    vLevelCOIPerMilValue = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(vLevelCOIPerMilRateRequest);
                                }
                                vLevelJuvenileCOIPerMilValue = vLevelCOIPerMilValue;
                            }

                            // For other prefixes the level function name is the generic short name
                            // with "_LVL" appended. Example: a generic short name X gives rate
                            // function "X_LVL".
                            if (vRateDescriptionPrefix != "SLF_SULP_BASE_YRT" && vRateDescriptionPrefix != "SLF_SULP_BASE"){
                                vSegmentSubType = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "SegmentSubTypeFromMap"));
                                var COIStructure = Convert.ToString("LVL");
                                var vRateFunctionName = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "GenericShortNameFromMap"));
                                vRateFunctionName += "_LVL";
                                using (var vLevelCOIPerMilRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vRateFunctionName, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                                {
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vEffTobaccoPremiumBasis);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", vEffIssueAge);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("Band", vBandCode);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructure);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", i17);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", vSegmentSubType);
                                    vLevelCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", vSegmentLivesType);
                                    vLevelCOIPerMilValue = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(vLevelCOIPerMilRateRequest);
                                }

                                // The juvenile level rate starts as the adult level rate, as on the
                                // fixed-table path; a juvenile lookup replaces it below.
                                vLevelJuvenileCOIPerMilValue = vLevelCOIPerMilValue;
                                if (vIsJuvenilePart == true && vJuvenileTobaccoForCOI != i14)
                                {
                                    using (var vLevelJuvenileCOIPerMilRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vRateFunctionName, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                                    {
                                        vLevelJuvenileCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                                        vLevelJuvenileCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vJuvenileTobaccoForCOI);
                                        vLevelJuvenileCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", vEffIssueAge);
                                        vLevelJuvenileCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("Band", vBandCode);
                                        vLevelJuvenileCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructure);
                                        vLevelJuvenileCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", i17);
                                        vLevelJuvenileCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", vSegmentSubType);
                                        vLevelJuvenileCOIPerMilRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", vSegmentLivesType);
                                        vLevelJuvenileCOIPerMilValue = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(vLevelJuvenileCOIPerMilRateRequest);
                                    }
                                }
                            }

                            // The working COI variables are replaced with new zero lists here. The
                            // lists already stored under COIRateArray_ and JuvenileCOIRateArray_
                            // for this segment keep their values.
                            vCOIRateArr = new List<double?>(AsHelper.ToInt(vYearsToIllus));
                            vCOIRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vYearsToIllus)));
                            vJuvenileCOIRateArr = new List<double?>(AsHelper.ToInt(vYearsToIllus));
                            vJuvenileCOIRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vYearsToIllus)));
                            var vLevelCOIPerMil = vLevelCOIPerMilValue;
                            var vLevelJvCOIPerMil = vLevelJuvenileCOIPerMilValue;
                            var vMaximumPaidUpAge = AsHelper.ToInt(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "MaximumPaidUpAgeFromMap"));
                            // One level rate is spread over the illustrated years and zeroed from
                            // the maximum paid-up age onward. Once zeroed, the rate stays zero for
                            // the remaining years.
                            for (int j = i3; j < vYearsToIllus; j++){
                                var vOneRoleAge = vEffIssueAge + j;
                                if (vOneRoleAge >= vMaximumPaidUpAge){
                                    vLevelCOIPerMil = i2;
                                    vLevelJvCOIPerMil = i2;
                                }

                                // The yearly loop reads the monthly flags at 12 times the year.
                                // Example: year 2 reads entry 24 of the maturity and paid-up
                                // trigger arrays.
                                var vTriggerIndex = 12 * j;
                                var vMaturityFlag = AsHelper.ToInt(AsHelper.ItemAtIndex(vSegmentMaturityTriggerArray, vTriggerIndex));
                                var vPaidUpFlag = AsHelper.ToInt(AsHelper.ItemAtIndex(vSegmentPaidUpTriggerArray, vTriggerIndex));
                                // On a maturity or paid-up flag the loop stops before writing year
                                // j, so that year and every later year keep their initial i2
                                // zeros.
                                if (vMaturityFlag == i12 || vPaidUpFlag == i12){
                                    vLevelCOIPerMil = i2;
                                    vLevelJvCOIPerMil = i2;
                                    if (vMaturityFlag == i12 || vPaidUpFlag == i12){
                                        break;
                                    }
                                }

                                vLevelCOIRateArr[j] = vLevelCOIPerMil;
                                vLevelJuvenileCOIRateArr[j] = vLevelJvCOIPerMil;
                            }
                        }

                        var vLevelCOIRateArrIndex = "LevelCOIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vLevelCOIRateArrIndex, vLevelCOIRateArr);
                        var vLevelJuvenileCOIRateArrIndex = "JuvenileLevelCOIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vLevelJuvenileCOIRateArrIndex, vLevelJuvenileCOIRateArr);
                    }

                    // i52 segments get exempt COI arrays. The rate function is chosen by prefix:
                    // the base rate prefixes use one fixed function and all others use another.
                    // Both use the same age range and criteria.
                    if (vSegmentProductCode == i52)
                    {
                        vRateDescriptionPrefix = Convert.ToString(AsHelper.ItemAtIndex(vSegmentULCalcRulesMap, "RateDescriptionPrefixFromMap"));
                        var vGPRateFunctionName = string.Empty;
                        var vExemptFromUWTimePeriod = i3;
                        var vMaximumPaidUpAge = i3;
                        List<double?> vExemptCOIRateArr = new List<double?>();
                        if (vRateDescriptionPrefix == "SLF_SULP_BASE_YRT" || vRateDescriptionPrefix == "SLF_SULP_BASE" || vRateDescriptionPrefix == "SLF_SULP_BASE_LVL")
                        {
                            vGPRateFunctionName = Convert.ToString("SLF_SULP_ETP_COI");
                            // The range runs from 100 minus the illustrated years up to 99.
                            // Example: 40 illustrated years request entries 60 to 99.
                            vExemptFromUWTimePeriod = 100 - vYearsToIllus;
                            vMaximumPaidUpAge = 99;
                            vExemptCOIRateArr = new List<double?>(AsHelper.ToInt(vRenewalCOIRateArrCount));
                            vExemptCOIRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vRenewalCOIRateArrCount)));
                            using (var vExemptCOIRateArrRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vGPRateFunctionName, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                            {
                                vExemptCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                                vExemptCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vEffTobaccoPremiumBasis);
                                vExemptCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("LivesType", vSegmentLivesType);
                                vExemptCOIRateArr = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(vExemptCOIRateArrRequest, vExemptFromUWTimePeriod, vMaximumPaidUpAge);
                            }
                        }

                        if (vRateDescriptionPrefix != "SLF_SULP_BASE_YRT" && vRateDescriptionPrefix != "SLF_SULP_BASE" && vRateDescriptionPrefix != "SLF_SULP_BASE_LVL")
                        {
                            vGPRateFunctionName = Convert.ToString("SLF_UL_ETP_COI");
                            vExemptFromUWTimePeriod = 100 - vYearsToIllus;
                            vMaximumPaidUpAge = 99;
                            vExemptCOIRateArr = new List<double?>(AsHelper.ToInt(vRenewalCOIRateArrCount));
                            vExemptCOIRateArr.AddRange(Enumerable.Repeat<double?>(i2, AsHelper.ToInt(vRenewalCOIRateArrCount)));
                            using (var vExemptCOIRateArrRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vGPRateFunctionName, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                            {
                                vExemptCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                                vExemptCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vEffTobaccoPremiumBasis);
                                vExemptCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("LivesType", vSegmentLivesType);
                                vExemptCOIRateArr = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(vExemptCOIRateArrRequest, vExemptFromUWTimePeriod, vMaximumPaidUpAge);
                            }
                        }

                        var vExemptCOIRateArrIndex = "ExemptCOIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vExemptCOIRateArrIndex, vExemptCOIRateArr);
                        // The juvenile exempt array starts as a DeepClone of the adult result and
                        // is refetched with the juvenile tobacco class only for a juvenile
                        // segment.
                        List<double?> vExemptJuvenileCOIRateArr = AsHelper.DeepClone(vExemptCOIRateArr);
                        if (vIsJuvenilePart == true && vJuvenileTobaccoForCOI != i14)
                        {
                            using (var vJuvenileExemptCOIRateArrRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vGPRateFunctionName, vIllustrationEffiveDate.Value, vIllustrationEffiveDate.Value))
                            {
                                vJuvenileExemptCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Gender", vEffGender);
                                vJuvenileExemptCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vJuvenileTobaccoForCOI);
                                vJuvenileExemptCOIRateArrRequest.RateCriteria.SetCriteriaFromMapping("LivesType", vSegmentLivesType);
                                vExemptJuvenileCOIRateArr = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(vJuvenileExemptCOIRateArrRequest, vExemptFromUWTimePeriod, vMaximumPaidUpAge);
                            }
                        }

                        var vJuvenileExemptCOIRateArrIndex = "JuvenileExemptCOIRateArray_" + vSegmentGUID;
                        AsHelper.CollectionSetValue(vInputSegmentsDataCollection, vJuvenileExemptCOIRateArrIndex, vExemptJuvenileCOIRateArr);
                    }
                }
            }

            // Both flags start as i9 and are set to i8 by the base segments' COI structures.
            // Together they show whether the bases are all limited-pay, all other structures, or a
            // mix.
            var vLimPayFlag = i9;
            var vNonLimPayFlag = i9;
            var vNumOfBase = vBaseSegmentsGUIDArray.Count;
            for (int x2 = 0; x2 < vNumOfBase; x2++){
                var vBaseSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(vBaseSegmentsGUIDArray, x2));
                var vBaseSegmentGUIDIndex = "ULSegmentCalculationRulesMap_" + vBaseSegmentGUID;
                var vBaseSegmentULCalcRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vBaseSegmentGUIDIndex);
                var vBaseCOIStructure = Convert.ToString(AsHelper.ItemAtIndex(vBaseSegmentULCalcRulesMap, "COIStructureFromMap"));
                // A base counts as limited-pay when its COI structure is "LP10", "LP15" or "LP20";
                // any other structure sets the non-limited flag.
                if (vBaseCOIStructure == "LP10" || vBaseCOIStructure == "LP15" || vBaseCOIStructure == "LP20"){
                    vLimPayFlag = i8;
                }

                if (vBaseCOIStructure != "LP10" && vBaseCOIStructure != "LP15" && vBaseCOIStructure != "LP20"){
                    vNonLimPayFlag = i8;
                }
            }

            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "LimitedPayFlagKey", vLimPayFlag);
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "NonLimPayFlagKey", vNonLimPayFlag);
            // When the base structures are all of one kind, the juvenile tobacco and attained-age
            // settings come from the first base segment's rules map. One attained-age limit is
            // used for COI, ETP and NPR.
            if (vLimPayFlag == i9 || vNonLimPayFlag == i9){
                var vFirstBaseSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(vBaseSegmentsGUIDArray, 0));
                var vFirstBaseSegmentGUIDIndex = "ULSegmentCalculationRulesMap_" + vFirstBaseSegmentGUID;
                var vFirstBaseSegmentULCalcRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(vInputSegmentsDataCollection, vFirstBaseSegmentGUIDIndex);
                var vBaseJuvenileTobaccoForCOI = Convert.ToString(AsHelper.ItemAtIndex(vFirstBaseSegmentULCalcRulesMap, "JuvenileTobaccoForCOIFromMap"));
                var vBaseJuvenileTobaccoForETP = Convert.ToString(AsHelper.ItemAtIndex(vFirstBaseSegmentULCalcRulesMap, "JuvenileTobaccoForETPFromMap"));
                var vBaseJuvenileTobaccoForNPR = Convert.ToString(AsHelper.ItemAtIndex(vFirstBaseSegmentULCalcRulesMap, "JuvenileTobaccoForNPRFromMap"));
                var vJuvenileAttainedAgeLimit = Convert.ToString(AsHelper.ItemAtIndex(vFirstBaseSegmentULCalcRulesMap, "JuvenileAttainedAgeLimitFromMap"));
                AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseJuvenileTobaccoForCOIKey", vBaseJuvenileTobaccoForCOI);
                AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseJuvenileTobaccoForETPKey", vBaseJuvenileTobaccoForETP);
                AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey", vBaseJuvenileTobaccoForNPR);
                AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForCOIKey", vJuvenileAttainedAgeLimit);
                AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForETPKey", vJuvenileAttainedAgeLimit);
                AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForNPRKey", vJuvenileAttainedAgeLimit);
            }

            // When limited-pay and other bases are mixed, the same six keys are filled from the
            // product rules map's "Mixed" entries, each with its own attained-age limit.
            if (vLimPayFlag == i8 && vNonLimPayFlag == i8){
                var vMixedJuvenileTobaccoForCOI = Convert.ToString(AsHelper.ItemAtIndex(vProductCalcRulesMap, "MixedJuvenileTobaccoForCOIFromMap"));
                var vMixedJuvenileTobaccoForETP = Convert.ToString(AsHelper.ItemAtIndex(vProductCalcRulesMap, "MixedJuvenileTobaccoForETPFromMap"));
                var vMixedJuvenileTobaccoForNPR = Convert.ToString(AsHelper.ItemAtIndex(vProductCalcRulesMap, "MixedJuvenileTobaccoForNPRFromMap"));
                var vMixedJuvenileAttainedAgeLimitForCOI = Convert.ToString(AsHelper.ItemAtIndex(vProductCalcRulesMap, "MixedJuvenileAttainedAgeLimitForCOIFromMap"));
                var vMixedJuvenileAttainedAgeLimitForETP = Convert.ToString(AsHelper.ItemAtIndex(vProductCalcRulesMap, "MixedJuvenileAttainedAgeLimitForETPFromMap"));
                var vMixedJuvenileAttainedAgeLimitForNPR = Convert.ToString(AsHelper.ItemAtIndex(vProductCalcRulesMap, "MixedJuvenileAttainedAgeLimitForNPRFromMap"));
                AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseJuvenileTobaccoForCOIKey", vMixedJuvenileTobaccoForCOI);
                AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseJuvenileTobaccoForETPKey", vMixedJuvenileTobaccoForETP);
                AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey", vMixedJuvenileTobaccoForNPR);
                AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForCOIKey", vMixedJuvenileAttainedAgeLimitForCOI);
                AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForETPKey", vMixedJuvenileAttainedAgeLimitForETP);
                AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForNPRKey", vMixedJuvenileAttainedAgeLimitForNPR);
            }

            // Issue, current and uncapped face amount all start as the same sum of base segment
            // amounts, including any solve-for trial amount.
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "IssueTotalFaceAmountULKey", vTotalFaceAmount);
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "FaceAmountULKey", vTotalFaceAmount);
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "UncappedFaceAmountULKey", vTotalFaceAmount);
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "CovOptionsSegmentsGUIDArrayKey", vCovOptionsSegmentsGUIDArray);
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "TermSegmentsGUIDArrayKey", vTermSegmentsGUIDArray);
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseSegmentsGUIDArrayKey", vBaseSegmentsGUIDArray);
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "MainInsuredTermSegmentsGUIDArrayKey", vMainInsuredTermSegmentsGUIDArray);
            // The dictionary stored here is the empty one created before the loop.
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BaseLayersETPRatesCollectionKey", vULSegmentsDataCollection);
            // These key name lists are built in a fixed order by appending, and stored for later
            // steps that look up the full-year COI arrays by these names.
            List<string> vFullYearCOIArrayKeyArray = new List<string>(AsHelper.ToInt(i3));
            vFullYearCOIArrayKeyArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(i3)));
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearPrimaryBaseCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearSecondaryBaseCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearGIBCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearBVPBCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearOWBCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearPrimaryTermCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearPrimaryAdditionalTermCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearPrimaryADBCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearPrimaryTDWCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearPrimaryCTBCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearSecondaryTermCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearSecondaryAdditionalTermCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearSecondaryADBCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearSecondaryTDWCOIArrayKey");
            AsHelper.AppendTo(ref vFullYearCOIArrayKeyArray, "FullYearSecondaryCTBCOIArrayKey");
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "FullYearCOIArrayKeyArrayKey", vFullYearCOIArrayKeyArray);
            // Same order as the full-year list, with "Total" names instead, so position k in both
            // lists refers to the same coverage.
            List<string> vTotalCOIArrayKeyArray = new List<string>(AsHelper.ToInt(i3));
            vTotalCOIArrayKeyArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(i3)));
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalPrimaryBaseCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalSecondaryBaseCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalGIBCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalBVPBCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalOWBCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalPrimaryTermCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalPrimaryAdditionalTermCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalPrimaryADBCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalPrimaryTDWCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalPrimaryCTBCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalSecondaryTermCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalSecondaryAdditionalTermCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalSecondaryADBCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalSecondaryTDWCOIArrayKey");
            AsHelper.AppendTo(ref vTotalCOIArrayKeyArray, "TotalSecondaryCTBCOIArrayKey");
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "TotalCOIArrayKeyArrayKey", vTotalCOIArrayKeyArray);
            // Benefit array key names for the base and term coverages only. This list is shorter
            // than the COI lists and uses a different order.
            List<string> vBenefitArrayKeyArray = new List<string>(AsHelper.ToInt(i3));
            vBenefitArrayKeyArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(i3)));
            AsHelper.AppendTo(ref vBenefitArrayKeyArray, "PrimaryBaseBenefitArrayKey");
            AsHelper.AppendTo(ref vBenefitArrayKeyArray, "SecondaryBaseBenefitArrayKey");
            AsHelper.AppendTo(ref vBenefitArrayKeyArray, "PrimaryTermBenefitArrayKey");
            AsHelper.AppendTo(ref vBenefitArrayKeyArray, "PrimaryAdditionalTermBenefitArrayKey");
            AsHelper.AppendTo(ref vBenefitArrayKeyArray, "SecondaryTermBenefitArrayKey");
            AsHelper.AppendTo(ref vBenefitArrayKeyArray, "SecondaryAdditionalTermBenefitArrayKey");
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "BenefitArrayKeyArrayKey", vBenefitArrayKeyArray);
            // The flat extra key names put the secondary base before the term entries and the
            // additional term entries last, an order that differs from the benefit list.
            List<string> vFlatExtraArrayKeyArray = new List<string>(AsHelper.ToInt(i3));
            vFlatExtraArrayKeyArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(i3)));
            AsHelper.AppendTo(ref vFlatExtraArrayKeyArray, "PrimaryBaseFlatExtraArrayKey");
            AsHelper.AppendTo(ref vFlatExtraArrayKeyArray, "SecondaryBaseFlatExtraArrayKey");
            AsHelper.AppendTo(ref vFlatExtraArrayKeyArray, "PrimaryTermFlatExtraArrayKey");
            AsHelper.AppendTo(ref vFlatExtraArrayKeyArray, "SecondaryTermFlatExtraArrayKey");
            AsHelper.AppendTo(ref vFlatExtraArrayKeyArray, "PrimaryAdditionalTermFlatExtraArrayKey");
            AsHelper.AppendTo(ref vFlatExtraArrayKeyArray, "SecondaryAdditionalTermFlatExtraArrayKey");
            AsHelper.CollectionSetValue(vInputSegmentsDataCollection, "FlatExtraArrayKeyArrayKey", vFlatExtraArrayKeyArray);
            // Puts the updated segments collection back under its input key, then returns the same
            // top-level dictionary that was passed in.
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SegmentsDataCollectionKey", vInputSegmentsDataCollection);
            return IllustrationInputDataCollection;
        }
    }
}
