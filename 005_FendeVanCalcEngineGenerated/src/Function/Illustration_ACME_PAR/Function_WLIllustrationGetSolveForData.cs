/*
 * Prepares the state for an iterative solve on one policy and returns the two collections it was
 * given, wrapped in a new dictionary. When SolveTypeKey matches the partial solve code, it first
 * reads rider amounts per owner from SegmentsDataCollection. It then walks the policy's segments:
 * the solve segment sets the coverage limits, reduced by an enhancement ratio when its rules ask
 * for it, and each adjustable segment gets its original amount and an amount limit taken from its
 * owner's rider. For every solve type it may also read a COI duration from the base segment's
 * rules, and it resets the tolerance, loop flags and trial lists the solve loop reads.
 */
using System.Linq;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_WLIllustrationGetSolveForData
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and shared by every
        /// call; all conversions, lookups and writes below go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Reads SolveTypeKey, SwitchToCashMethodKey and BaseShortNameKey from
        /// SolveForDataCollection and, on a partial solve, the GUID lists and per-segment keys from
        /// SegmentsDataCollection; results are written back into those same collections through
        /// CollectionSetValue.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string PolicyGUID, Dictionary<string, object> SolveForDataCollection, Dictionary<string, object> SegmentsDataCollection)
        {
            double qualaTroleranceInDollars = default(double);
            double zero = default(double);
            bool applyMaximumEnhancementRatioFromMap = default(bool);
            bool false_ = default(bool);
            string cashSolveType = string.Empty;
            string partialSolveType = string.Empty;
            string solveSegmentProductCode = string.Empty;
            string giaBuildingBlockShortName = string.Empty;
            string baseProduct = string.Empty;
            string premiumWaivedRiderK = string.Empty;
            string strMeth = string.Empty;
            string switchToCashMethodKey = string.Empty;
            string baseShortNameKey = string.Empty;
            Dictionary<string, object> adbGetSegmentsRuleCollKey = new Dictionary<string, object>();
            int coiDurationFromMap = default(int);
            // The value 1 stored here serves twice: as the tolerance written to QualaTroleranceKey
            // at the end, and as the 1 that the enhancement ratio is added to in the limit
            // calculation.
            qualaTroleranceInDollars = AsHelper.ToDouble(1);
            zero = AsHelper.ToDouble(0);
            applyMaximumEnhancementRatioFromMap = AsHelper.ToBool(true);
            false_ = AsHelper.ToBool(false);
            // These codes are matched against stored strings by exact string equality, so a code
            // stored as a number or with padding will not match.
            cashSolveType = System.Convert.ToString("NA");
            partialSolveType = System.Convert.ToString("01");
            solveSegmentProductCode = System.Convert.ToString("04");
            giaBuildingBlockShortName = System.Convert.ToString("34");
            baseProduct = System.Convert.ToString("75");
            premiumWaivedRiderK = System.Convert.ToString("08");
            strMeth = System.Convert.ToString((object)AsHelper.ItemAtIndex(SolveForDataCollection, "SolveTypeKey"));
            // Only the partial solve type runs the segment work below; every other type goes
            // straight to the COI duration lookup and the common reset.
            if (strMeth == partialSolveType)
            {
                System.Collections.Generic.List<string> segmentsGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                segmentsGUIDArray.AddRange(System.Linq.Enumerable.Repeat<string>((string)null, AsHelper.ToInt(0)));
                // The empty list built just above is replaced by the list stored under
                // SegmentsGUIDArrayKey, so that key must hold a List<string> for Count on the next
                // line to work.
                segmentsGUIDArray = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentsGUIDArrayKey");
                int segmentCount = segmentsGUIDArray.Count;
                System.Collections.Generic.List<string> clientsGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                clientsGUIDArray.AddRange(System.Linq.Enumerable.Repeat<string>((string)null, AsHelper.ToInt(0)));
                // The position of a client in this list decides the owner role: index 0 is read as
                // the primary insured and index 1 as the spouse.
                clientsGUIDArray = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");
                // Both amounts start at 0, so an owner with no matching rider segment later gives
                // an adjustable segment a limit of 0.
                double insPrimary = zero;
                double insSpouse = zero;
                int j = 0;
                for (; j < segmentCount; j++)
                {
                    int i = j;
                    System.String segmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex(segmentsGUIDArray, i));
                    System.String productCodeKey = string.Concat("SegmentProductCode_", segmentGUID);
                    System.String productCode = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, productCodeKey));
                    // Only rider segments with the premiumWaivedRiderK code feed the per-owner
                    // amounts; if two such riders share an owner, the later one in the GUID list
                    // wins.
                    if (productCode == premiumWaivedRiderK)
                    {
                        System.String segmentOwnersGUIDArrayKey = string.Concat("SegmentOwnersGUIDArray_", segmentGUID);
                        System.Collections.Generic.List<string> segmentOwnersGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                        segmentOwnersGUIDArray.AddRange(System.Linq.Enumerable.Repeat<string>((string)null, AsHelper.ToInt(0)));
                        segmentOwnersGUIDArray = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, segmentOwnersGUIDArrayKey);
                        // Only the first owner in the segment's owner list is used to decide the
                        // role.
                        System.String segmentOwnerGUID = System.Convert.ToString(AsHelper.ItemAtIndex(segmentOwnersGUIDArray, 0));
                        int ownerIndex = AsHelper.ToInt(AsHelper.IndexOf(clientsGUIDArray, segmentOwnerGUID));
                        System.String segmentAmountKey = string.Concat("SegmentAmount_", segmentGUID);
                        double insAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, segmentAmountKey));
                        // Any owner index other than 0 or 1 leaves both amounts unchanged.
                        if (ownerIndex == 0)
                        {
                            insPrimary = insAmt;
                        }
                        if (ownerIndex == 1)
                        {
                            insSpouse = insAmt;
                        }
                    }
                }
                System.Collections.Generic.List<string> adjustableSegmentsGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                // Repeat with a count of 0 adds nothing, so the list starts empty and grows only
                // through AppendTo below.
                adjustableSegmentsGUIDArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString("''"), AsHelper.ToInt(0)));
                System.Collections.Generic.List<FendeVan.Engine.Library.Dcl.SegmentDcl> dclArray = illusCtx.Policy.Segments;
                // Declared outside the loop and not reset per segment, so an adjustable segment
                // whose owner is neither index 0 nor 1 receives the limit set for the previous
                // adjustable segment, or 0 if there was none.
                double segmentAmountLimit = default(double);
                int i0 = 0;
                for (; i0 < dclArray.Count; i0++)
                {
                    System.Object targetDCL = dclArray[i0];
                    System.String TargetPolicyGuid = System.Convert.ToString(AsHelper.GetProperty(targetDCL, "PolicyGUID"));
                    // Segments whose PolicyGUID property differs from the argument are skipped
                    // entirely.
                    if (TargetPolicyGuid == PolicyGUID)
                    {
                        System.String prodCode = System.Convert.ToString(AsHelper.GetProperty(targetDCL, "ProductCode"));
                        // For the solve segment, the minimum and maximum coverage amounts become
                        // the solve limits; if several segments carry this code, the last one
                        // processed sets the keys.
                        if (prodCode == solveSegmentProductCode)
                        {
                            double MinSegAmt = AsHelper.ToDouble(AsHelper.GetProperty(targetDCL, "MinCovAmt"));
                            double MaxSegAmt = AsHelper.ToDouble(AsHelper.GetProperty(targetDCL, "MaxCovAmt"));
                            System.String SegmentShortName = System.Convert.ToString(AsHelper.GetProperty(targetDCL, "SegmentShortName"));
                            // The rule dictionary for this segment's short name supplies both the
                            // flag and the ratio read below.
                            Dictionary<string, object> getSegmentsRuleCollKey = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
                            System.Boolean applyAdbEnhRatioTempVar = AsHelper.ToBool(AsHelper.ItemAtIndex(getSegmentsRuleCollKey, "ApplyMaximumEnhancementRatioFromMap"));
                            // Compared with true, so the limits are adjusted only when the rule
                            // flag is set; otherwise the raw MinCovAmt and MaxCovAmt are stored.
                            if (applyAdbEnhRatioTempVar == applyMaximumEnhancementRatioFromMap)
                            {
                                System.Double TempAdbAmtAdjRatio = AsHelper.ToDouble(AsHelper.ItemAtIndex(getSegmentsRuleCollKey, "MaximumEnhancementRatioFromMap"));
                                // The ratio is added to 1 (qualaTroleranceInDollars holds 1) so the
                                // limit is split into a base part and an enhancement part.
                                // Example: MinSegAmt 110000 with ratio 0.1 gives 110000 / 1.1 =
                                // 100000.
                                System.Double MinAmtAdjTempVar = AsHelper.ToDouble(AsHelper.Round(MinSegAmt / (qualaTroleranceInDollars + TempAdbAmtAdjRatio), 0));
                                System.Double MinAdbAmtAdj = AsHelper.ToDouble(AsHelper.Round(MinAmtAdjTempVar * TempAdbAmtAdjRatio, 0));
                                // MaxOf keeps the result no lower than the rounded base part, so
                                // rounding the ratio part up cannot push the limit below it.
                                MinSegAmt = AsHelper.MaxOf(MinAmtAdjTempVar, MinSegAmt - MinAdbAmtAdj);
                                System.Double MaxAmtAdjTempVar = AsHelper.ToDouble(AsHelper.Round(MaxSegAmt / (qualaTroleranceInDollars + TempAdbAmtAdjRatio), 0));
                                System.Double MaxAdbAmtAdj = AsHelper.ToDouble(AsHelper.Round(MaxAmtAdjTempVar * TempAdbAmtAdjRatio, 0));
                                // Example: MaxSegAmt 550000 with ratio 0.1 gives 550000 / 1.1 =
                                // 500000, a ratio part of 50000, and 550000 - 50000 = 500000, so
                                // the maximum becomes 500000.
                                MaxSegAmt = AsHelper.MaxOf(MaxAmtAdjTempVar, MaxSegAmt - MaxAdbAmtAdj);
                            }
                            AsHelper.CollectionSetValue(SolveForDataCollection, "MinCovAmtKey", MinSegAmt);
                            AsHelper.CollectionSetValue(SolveForDataCollection, "MaxCovAmtKey", MaxSegAmt);
                        }
                        // Segments with either of these two codes are treated as adjustable: their
                        // GUID is collected and their current amount and an amount limit are saved
                        // per GUID.
                        if (prodCode == giaBuildingBlockShortName || prodCode == baseProduct)
                        {
                            System.String segmentGUID = System.Convert.ToString(AsHelper.GetProperty(targetDCL, "SegmentGUID"));
                            // Passed by ref, so AppendTo may replace the list object; the variable
                            // is read again only when the list is stored after the loop.
                            AsHelper.AppendTo(ref adjustableSegmentsGUIDArray, segmentGUID);
                            System.Double SegmentAmount = AsHelper.ToDouble(AsHelper.GetProperty(targetDCL, "SegmentAmount"));
                            System.String OriginalSegmentAmountKey = string.Concat("OriginalSegmentAmount_", segmentGUID);
                            // Saves the amount before any solve trial changes it, under a key
                            // built from the segment GUID.
                            AsHelper.CollectionSetValue(SegmentsDataCollection, OriginalSegmentAmountKey, SegmentAmount);
                            System.Collections.Generic.List<string> clientsGUIDArray0 = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                            clientsGUIDArray0.AddRange(System.Linq.Enumerable.Repeat<string>((string)null, AsHelper.ToInt(0)));
                            clientsGUIDArray0 = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");
                            System.String segmentOwnersGUIDArrayKey = string.Concat("SegmentOwnersGUIDArray_", segmentGUID);
                            System.Collections.Generic.List<string> segmentOwnersGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                            segmentOwnersGUIDArray.AddRange(System.Linq.Enumerable.Repeat<string>((string)null, AsHelper.ToInt(0)));
                            segmentOwnersGUIDArray = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, segmentOwnersGUIDArrayKey);
                            System.String segmentOwnerGUID = System.Convert.ToString(AsHelper.ItemAtIndex(segmentOwnersGUIDArray, 0));
                            int ownerIndex = AsHelper.ToInt(AsHelper.IndexOf(clientsGUIDArray0, segmentOwnerGUID));
                            if (ownerIndex == 0)
                            {
                                // The limit for an adjustable segment is the rider amount gathered
                                // earlier for the same owner role.
                                segmentAmountLimit = insPrimary;
                            }
                            if (ownerIndex == 1)
                            {
                                segmentAmountLimit = insSpouse;
                            }
                            System.String segmentAmountLimitVarKey = string.Concat("SegmentAmountLimit_", segmentGUID);
                            AsHelper.CollectionSetValue(SegmentsDataCollection, segmentAmountLimitVarKey, segmentAmountLimit);
                        }
                    }
                }
                // Stored after the loop, so the list holds the GUIDs in segment order, or nothing
                // if no adjustable segment belongs to this policy.
                AsHelper.CollectionSetValue(SegmentsDataCollection, "AdjustableSegmentsGUIDArrayKey", adjustableSegmentsGUIDArray);
                // The band rules are fetched with the solve segment's product code rather than a
                // short name.
                Dictionary<string, object> adbGetBandsRuleCollKey = Function_WLIllustrationGetBandsRules.Execute(illusCtx, solveSegmentProductCode);
                AsHelper.CollectionSetValue(SolveForDataCollection, "SegmentBandsRulesMapKey", adbGetBandsRuleCollKey);
                // These flags start false for each run so the solve loop begins from a clean
                // state.
                AsHelper.CollectionSetValue(SolveForDataCollection, "BandCodeFoundKey", false_);
                AsHelper.CollectionSetValue(SolveForDataCollection, "SolutionIsOutsideLimitsKey", false_);
                AsHelper.CollectionSetValue(SolveForDataCollection, "ADBSegmentAmountAdjustedKey", false_);
                AsHelper.CollectionSetValue(SolveForDataCollection, "GIBSegmentAmountAdjustedKey", false_);
            }
            switchToCashMethodKey = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "SwitchToCashMethodKey"));
            // The COI duration is looked up unless SwitchToCashMethodKey holds exactly "NA"; a
            // missing or different value still triggers the lookup.
            if (switchToCashMethodKey != cashSolveType)
            {
                baseShortNameKey = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "BaseShortNameKey"));
                adbGetSegmentsRuleCollKey = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, baseShortNameKey);
                // The base segment's rule dictionary provides the duration, which is stored under
                // COIDurationKey for the solve loop.
                coiDurationFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(adbGetSegmentsRuleCollKey, "COIDurationFromMap"));
                AsHelper.CollectionSetValue(SolveForDataCollection, "COIDurationKey", coiDurationFromMap);
            }
            // This block runs for every solve type and resets the tolerance, the loop control
            // flags and all trial lists, so values from an earlier run do not carry over.
            AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", qualaTroleranceInDollars);
            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", false_);
            AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", false_);
            AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", false_);
            AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", false_);
            AsHelper.CollectionSetValue(SolveForDataCollection, "RejectPlusPaymentFlagKey", false_);
            System.Collections.Generic.List<System.Nullable<double>> lowerBoundTrialAmountArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
            // As with the GUID lists, Repeat with count 0 adds nothing, so each trial list is
            // stored empty and is filled by whatever reads these keys later.
            lowerBoundTrialAmountArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", lowerBoundTrialAmountArray);
            System.Collections.Generic.List<System.Nullable<double>> lowerBoundTrialResultArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
            lowerBoundTrialResultArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialResultArrayKey", lowerBoundTrialResultArray);
            System.Collections.Generic.List<System.Nullable<double>> higherBoundTrialAmountArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
            higherBoundTrialAmountArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", higherBoundTrialAmountArray);
            System.Collections.Generic.List<System.Nullable<double>> higherBoundTrialResultArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
            higherBoundTrialResultArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialResultArrayKey", higherBoundTrialResultArray);
            // The current trial amount starts at 0.
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", zero);
            System.Collections.Generic.List<System.Nullable<double>> trialAmountArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
            trialAmountArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey", trialAmountArray);
            System.Collections.Generic.List<System.Nullable<double>> trialResultArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
            trialResultArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", trialResultArray);
            Dictionary<string, object> returnValue = new Dictionary<string, object>();
            // The caller reads the collections back under these two keys rather than from the
            // arguments.
            AsHelper.CollectionSetValue(returnValue, "SolveForDataCollectionKey", SolveForDataCollection);
            AsHelper.CollectionSetValue(returnValue, "SegmentsDataCollectionKey", SegmentsDataCollection);
            return returnValue;
        }
    }
}
