/*
 * Computes an RPU face amount for the current illustration month from the first base segment's
 * issue face and the product's age and duration limits. When the month's election code is 1, it
 * also rewrites the base and coverage option segments to that amount and records the fund value as
 * the RPU transfer. The single Execute method reads and writes shared state through
 * ScenarioDataCollection and the segments collection nested in it, and adds one entry per call to
 * the yearly RPU face array in OutputArraysCollection. The RPU triggered flag it sets in
 * ScenarioDataCollection links successive calls: once that flag or the lapse flag is set, each
 * later call only zeroes the transfer and appends 0. All conversions, lookups and writes go
 * through the shared AsHelper taken from the Ninject kernel.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Holds no scenario state of its own; callers pass all scenario and output state in the
    /// dictionaries on each call.
    /// </summary>
    public static class Function_ULIllustrationProcessRPU
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Processes a RPU event if the indicator in RPUElectionTriggerArray has been set for the current illustration month.
        /// The event starts immediately when the indicator is found. The function sets RPUTriggeredFlag to TRUE in SDC, which will
        /// trigger correct subsequent behaviors in other functions. This function also sets FaceAmountUL and the issue face amount
        /// of each base segment to the RPU face amount and updates the SegmentStatusCode of base and coverage option segments.
        /// </summary>
        /// <param name="illusCtx">Session state lives in here.</param>
        /// <param name="ScenarioDataCollection">Gets generated from an engine ScenarioData class.</param>
        /// <param name="OutputArraysCollection">Gets generated from an engine OutputArrays class.</param>
        /// <param name="oOutputArraysCollection">The modified 'OutputArraysCollection'</param>
        /// <returns>The modified 'ScenarioDataCollection'</returns>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection, Dictionary<string, object> OutputArraysCollection, ref Dictionary<string, object> oOutputArraysCollection)
        {
            double BaseRateFloor = AsHelper.ToDouble((object)999999999999L); //aka BigDouble
            int CONST_1 = AsHelper.ToInt(1);
            double CONST_1_0 = AsHelper.ToDouble((object)1);
            double CONST_0_0 = AsHelper.ToDouble((object)0);
            int CONST_0 = AsHelper.ToInt(0);
            int CONST_NEGATIVE_1 = AsHelper.ToInt(-1);
            double CONST_NEGATIVE_1_0 = AsHelper.ToDouble((object)(-1d));
            string CHECKED = Convert.ToString("CHECKED");
            string UNCHECKED = Convert.ToString("UNCHECKED");
            bool TRUE = AsHelper.ToBool(true);
            bool FALSE = AsHelper.ToBool(false);
            string STRING_01 = Convert.ToString("01");
            string STRING_00 = Convert.ToString("00");
            int INT_1 = AsHelper.ToInt(1);
            int INT_0 = AsHelper.ToInt(0);
            string NA = Convert.ToString("NA");
            double PI = AsHelper.ToDouble((object)3.141592);
            int INT_2 = AsHelper.ToInt(2);
            string STRING_01_0 = Convert.ToString("01");
            string STRING_02 = Convert.ToString("02");
            string STRING_01_1 = Convert.ToString("01");
            string STRING_02_0 = Convert.ToString("02");
            string STRING_01_2 = Convert.ToString("01");
            string STRING_03 = Convert.ToString("03");
            string STRING_01_3 = Convert.ToString("01");
            string STRING_12 = Convert.ToString("12");
            string STRING_T10 = Convert.ToString("T10");
            string STRING_T10RPB = Convert.ToString("T10RPB");
            string STRING_T15 = Convert.ToString("T15");
            string STRING_T20 = Convert.ToString("T20");
            string STRING_T30 = Convert.ToString("T30");
            string STRING_01_4 = Convert.ToString("01");
            string STRING_02_1 = Convert.ToString("02");
            string STRING_03_0 = Convert.ToString("03");
            string STRING_01_5 = Convert.ToString("01");
            string STRING_03_1 = Convert.ToString("03");
            string STRING_02_2 = Convert.ToString("02");
            string STRING_04 = Convert.ToString("04");
            string STRING_37 = Convert.ToString("37");
            string STRING_01_6 = Convert.ToString("01");
            string STRING_35 = Convert.ToString("35");
            string STRING_20 = Convert.ToString("20");
            string STRING_07 = Convert.ToString("07");
            string STRING_00_0 = Convert.ToString("00");
            string STRING_01_7 = Convert.ToString("01");
            string STRING_02_3 = Convert.ToString("02");
            string STRING_01_8 = Convert.ToString("01");
            string STRING_02_4 = Convert.ToString("02");
            string STRING_00_1 = Convert.ToString("00");
            string STRING_11 = Convert.ToString("11");
            string STRING_10 = Convert.ToString("10");
            string STRING_79 = Convert.ToString("79");
            string STRING_01_9 = Convert.ToString("01");
            string STRING_04_0 = Convert.ToString("04");
            string STRING_71 = Convert.ToString("71");
            string STRING_34 = Convert.ToString("34");
            string STRING_01_10 = Convert.ToString("01");
            string STRING_02_5 = Convert.ToString("02");
            // STRING_03_2 holds "03", the status code written to each coverage option segment when
            // the election is processed.
            string STRING_03_2 = Convert.ToString("03");
            // STRING_04_1 holds "04", the status code written to each base segment when the
            // election is processed.
            string STRING_04_1 = Convert.ToString("04");
            string STRING_01_11 = Convert.ToString("01");
            string STRING_02_6 = Convert.ToString("02");
            string STRING_34_0 = Convert.ToString("34");
            string STRING_300 = Convert.ToString("300");
            string STRING_341 = Convert.ToString("341");
            string STRING_301 = Convert.ToString("301");
            string STRING_340 = Convert.ToString("340");
            string STRING_701 = Convert.ToString("701");
            string STRING_700 = Convert.ToString("700");
            string STRING_3401 = Convert.ToString("3401");
            string STRING_3402 = Convert.ToString("3402");
            string STRING_3403 = Convert.ToString("3403");
            string STRING_131 = Convert.ToString("131");
            string STRING_137 = Convert.ToString("137");
            string STRING_520 = Convert.ToString("520");
            string STRING_530 = Convert.ToString("530");
            string STRING_700_0 = Convert.ToString("700");
            string STRING_701_0 = Convert.ToString("701");
            string STRING_01_12 = Convert.ToString("01");
            string STRING_02_7 = Convert.ToString("02");
            string STRING_01_13 = Convert.ToString("01");
            string STRING_02_8 = Convert.ToString("02");
            string STRING_03_3 = Convert.ToString("03");
            string STRING_01_14 = Convert.ToString("01");
            string STRING_02_9 = Convert.ToString("02");
            string STRING_01_15 = Convert.ToString("01");
            string STRING_02_10 = Convert.ToString("02");
            string STRING_03_4 = Convert.ToString("03");
            string STRING_04_2 = Convert.ToString("04");
            string STRING_05 = Convert.ToString("05");
            string STRING_01_16 = Convert.ToString("01");
            string STRING_02_11 = Convert.ToString("02");
            string STRING_03_5 = Convert.ToString("03");
            string STRING_04_3 = Convert.ToString("04");
            string STRING_22 = Convert.ToString("22");
            string STRING_34_1 = Convert.ToString("34");
            string STRING_75 = Convert.ToString("75");
            string STRING_76 = Convert.ToString("76");
            string STRING_77 = Convert.ToString("77");
            string STRING_78 = Convert.ToString("78");
            string STRING_08 = Convert.ToString("08");
            string STRING_80 = Convert.ToString("80");
            string STRING_01_17 = Convert.ToString("01");
            string STRING_02_12 = Convert.ToString("02");
            int INT2_3 = AsHelper.ToInt(3);
            int INT2_1 = AsHelper.ToInt(1);
            int INT2_2 = AsHelper.ToInt(2);
            // Both flags are read once at entry. The two branches below test them as exact
            // complements, so every call takes exactly one branch.
            bool IL_PVVariableValue_LapseFlag = AsHelper.ToBool((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "LapseFlagKey"));
            bool IL_PVVariableValue_RPUTriggeredFlag = AsHelper.ToBool((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTriggeredFlagKey"));

            // Neither lapsed nor already elected: compute this month's amount and check whether an
            // election is requested.
            if (((IL_PVVariableValue_LapseFlag == FALSE) && (IL_PVVariableValue_RPUTriggeredFlag == FALSE)))
            {
                #region If statement for TRUE.
                // The age and duration limits come from the product rules map nested in
                // ScenarioDataCollection, not from any segment.
                Dictionary<string, object> IL_PVVariableValue_ULProductCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
                int IL_PVVariableValue_RPUMinimumAttainedAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(IL_PVVariableValue_ULProductCalculationRulesMap, "RPUMinimumAttainedAgeFromMap"));
                int IL_PVVariableValue_RPUMinimumDuration = AsHelper.ToInt((object)AsHelper.ItemAtIndex(IL_PVVariableValue_ULProductCalculationRulesMap, "RPUMinimumDurationFromMap"));
                int IL_PVVariableValue_PolicyYear = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyYearKey"));
                Dictionary<string, object> IL_PVVariableValue_SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
                // A new empty list is built and then replaced by whatever list is stored under
                // BaseSegmentsGUIDArrayKey. The same pattern recurs for each list below.
                List<string> IL_PVVariableValue_BaseSegmentsGUIDArray = new List<string>((int)CONST_0);
                IL_PVVariableValue_BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat((string)null, (int)CONST_0));
                IL_PVVariableValue_BaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(IL_PVVariableValue_SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
                // Only the first base segment, at index 0, feeds the age and face calculations.
                // The later loop applies the result to every base segment.
                string SegmentKey = Convert.ToString(AsHelper.ItemAtIndex(IL_PVVariableValue_BaseSegmentsGUIDArray, CONST_0));
                string EffIssueAgeKey = "EffIssueAge_" + SegmentKey;
                // Per-segment values are stored in the segments collection under a field prefix
                // plus the segment key, such as "EffIssueAge_" followed by the key.
                int IL_PVVariableValue_EffIssueAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(IL_PVVariableValue_SegmentsDataCollection, EffIssueAgeKey));
                IL_PVVariableValue_PolicyYear = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyYearKey"));
                // Contract age is effective issue age plus policy year. For example, issue age 60
                // in policy year 8 gives 68. The policy year re-read just above equals the first
                // read, since nothing in between writes it.
                int IL_PVVariableValue_ContractAge = IL_PVVariableValue_EffIssueAge + IL_PVVariableValue_PolicyYear;
                double IL_PVVariableValue_RPUFaceAmount = CONST_0_0;

                // When either the age or the duration test fails, the amount stays at 0.0, and
                // that zero is still stored and appended to the yearly array below. An election
                // trigger set in such a month is not processed.
                if (((IL_PVVariableValue_ContractAge >= IL_PVVariableValue_RPUMinimumAttainedAge) && (IL_PVVariableValue_PolicyYear >= IL_PVVariableValue_RPUMinimumDuration)))
                {
                    #region If statement for TRUE.
                    string IL_PVVariableValue_IssueFaceAmountKey = "IssueFaceAmount_" + SegmentKey;
                    double IL_PVVariableValue_IssueFaceAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(IL_PVVariableValue_SegmentsDataCollection, IL_PVVariableValue_IssueFaceAmountKey));
                    // The factor is 0.4 at the minimum attained age and rises by 0.02 for each
                    // year above it. With a minimum age of 65, a contract age of 70 and an issue
                    // face of 100000, the result is (0.4 + 0.02 * 5) * 100000 = 50000.
                    IL_PVVariableValue_RPUFaceAmount = (0.4 + (0.02 * ((double)IL_PVVariableValue_ContractAge - (double)IL_PVVariableValue_RPUMinimumAttainedAge))) * (double)IL_PVVariableValue_IssueFaceAmount;
                    // The amount is capped at the issue face. The cap is reached once the contract
                    // age is 30 or more years past the minimum, where 0.4 + 0.6 = 1.0. At 35 years
                    // past, 1.1 times the face is cut back to the face.
                    IL_PVVariableValue_RPUFaceAmount = AsHelper.MinOf(IL_PVVariableValue_IssueFaceAmount, IL_PVVariableValue_RPUFaceAmount);
                    #endregion
                }

                // This is written on every call in this branch. It holds the current computed
                // amount, or 0.0 when the tests fail, whether or not an election follows.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUFaceAmountKey", IL_PVVariableValue_RPUFaceAmount);
                List<double?> IL_PVVariableValue_YearlyRPUFaceAmountArray_Helper = new List<double?>((int)CONST_0);
                IL_PVVariableValue_YearlyRPUFaceAmountArray_Helper.AddRange(Enumerable.Repeat((double?)0, (int)CONST_0));
                // Entries are appended, not placed at an index. Each call, in either branch, adds
                // exactly one entry, so the array's length counts calls to this function.
                IL_PVVariableValue_YearlyRPUFaceAmountArray_Helper = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRPUFaceAmountArrayKey");
                IL_PVVariableValue_YearlyRPUFaceAmountArray_Helper.Add((double?)IL_PVVariableValue_RPUFaceAmount);
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyRPUFaceAmountArrayKey", IL_PVVariableValue_YearlyRPUFaceAmountArray_Helper);
                int IL_PVVariableValue_IllustrationMonth = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
                // IllustrationMonth is 1-based, while the trigger array is 0-based: month 1 reads
                // element 0, and month 13 reads element 12.
                int IL_PVVariableValue_ArrayIndex = IL_PVVariableValue_IllustrationMonth - CONST_1;
                List<int?> IL_PVVariableValue_RPUElectionTriggerArray = new List<int?>((int)CONST_0);
                IL_PVVariableValue_RPUElectionTriggerArray.AddRange(Enumerable.Repeat((int?)CONST_0, (int)CONST_0));
                IL_PVVariableValue_RPUElectionTriggerArray = (List<int?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUElectionTriggerArrayKey");
                // The code is converted to int before it is tested against 1. Any other value,
                // including 0, leaves the policy unchanged this month.
                int RPUElectionTriggerCode = AsHelper.ToInt((object)AsHelper.ItemAtIndex(IL_PVVariableValue_RPUElectionTriggerArray, IL_PVVariableValue_ArrayIndex));

                // Only a code of exactly 1, with both the age and duration tests passed, starts
                // the election. The flag set next makes later
                // calls take the else-if branch, so the segment rewrite below happens at most once
                // per scenario.
                if ((RPUElectionTriggerCode == CONST_1) && (IL_PVVariableValue_ContractAge >= IL_PVVariableValue_RPUMinimumAttainedAge) && (IL_PVVariableValue_PolicyYear >= IL_PVVariableValue_RPUMinimumDuration))
                {
                    #region If statement for TRUE.
                    // The flag is set first. From the next call on, it sends Execute into the
                    // else-if branch.
                    AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUTriggeredFlagKey", TRUE);
                    IL_PVVariableValue_SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
                    IL_PVVariableValue_BaseSegmentsGUIDArray = new List<string>((int)CONST_0);
                    IL_PVVariableValue_BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), (int)CONST_0));
                    IL_PVVariableValue_BaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(IL_PVVariableValue_SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
                    // The count is taken once before the loop.
                    int BaseSegmentsGUIDArrayCount = IL_PVVariableValue_BaseSegmentsGUIDArray.Count;
                    
                    // Every base segment receives the same RPU amount, computed from the first
                    // segment's issue face. For example, with segments of 100000 and 50000 and a
                    // computed amount of 50000, both become 50000.
                    for (int i = 0; (i < BaseSegmentsGUIDArrayCount); i++)
                    {
                        int j = i;
                        SegmentKey = Convert.ToString(AsHelper.ItemAtIndex(IL_PVVariableValue_BaseSegmentsGUIDArray, j));
                        string SegmentStatusCodeKey = "SegmentStatusCode_" + SegmentKey;
                        // Overwrites each base segment's status with "04".
                        AsHelper.CollectionSetValue(IL_PVVariableValue_SegmentsDataCollection, SegmentStatusCodeKey, STRING_04_1);
                        string IL_PVVariableValue_IssueFaceAmountKey = "IssueFaceAmount_" + SegmentKey;
                        // The segment's issue face is replaced by the RPU amount. The original
                        // issue face of the first segment is therefore no longer available in the
                        // segments collection after election.
                        AsHelper.CollectionSetValue(IL_PVVariableValue_SegmentsDataCollection, IL_PVVariableValue_IssueFaceAmountKey, IL_PVVariableValue_RPUFaceAmount);
                        // FaceAmountUL is written to both ScenarioDataCollection and the segments
                        // collection. It gets the same value on every iteration, so it ends as the
                        // RPU amount whenever at least one base segment exists.
                        AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULKey", IL_PVVariableValue_RPUFaceAmount);
                        AsHelper.CollectionSetValue(IL_PVVariableValue_SegmentsDataCollection, "FaceAmountULKey", IL_PVVariableValue_RPUFaceAmount);
                        // The exempt and indexed layer face arrays and running NPR rate arrays are
                        // each replaced by a new empty list, since Repeat with a count of 0 adds
                        // nothing. This clears any layers the segment carried.
                        string ExemptLayersArrayKey = "ExemptLayersFaceAmountArray_" + SegmentKey;
                        List<double?> ExemptLayersArray = new List<double?>((int)CONST_0);
                        ExemptLayersArray.AddRange(Enumerable.Repeat((double?)CONST_0, (int)CONST_0));
                        AsHelper.CollectionSetValue(IL_PVVariableValue_SegmentsDataCollection, ExemptLayersArrayKey, ExemptLayersArray);
                        string ExemptRunNPRRateArrayKey = "ExemptLayersRunningNPRRateArray_" + SegmentKey;
                        List<double?> ExemptRunNPRRateArray = new List<double?>((int)CONST_0);
                        ExemptRunNPRRateArray.AddRange(Enumerable.Repeat((double?)CONST_0_0, (int)CONST_0));
                        AsHelper.CollectionSetValue(IL_PVVariableValue_SegmentsDataCollection, ExemptRunNPRRateArrayKey, ExemptRunNPRRateArray);
                        string IndexedLayersArrayKey = "IndexedLayersFaceAmountArray_" + SegmentKey;
                        List<double?> IndexedLayersArray = new List<double?>((int)CONST_0);
                        IndexedLayersArray.AddRange(Enumerable.Repeat((double?)CONST_0_0, (int)CONST_0));
                        AsHelper.CollectionSetValue(IL_PVVariableValue_SegmentsDataCollection, IndexedLayersArrayKey, IndexedLayersArray);
                        string IndexedRunNPRRateArrayKey = "IndexedLayersRunningNPRRateArray_" + SegmentKey;
                        List<double?> IndexedRunNPRRateArray = new List<double?>((int)CONST_0);
                        IndexedRunNPRRateArray.AddRange(Enumerable.Repeat((double?)CONST_0_0, (int)CONST_0));
                        AsHelper.CollectionSetValue(IL_PVVariableValue_SegmentsDataCollection, IndexedRunNPRRateArrayKey, IndexedRunNPRRateArray);
                        string SegmentAmountKey = "SegmentAmount_" + SegmentKey;
                        // Only SegmentAmount is rounded to two decimals; the issue face and
                        // FaceAmountUL keep the unrounded value. For example, 12345.678 becomes
                        // 12345.68 here only.
                        double SegmentAmount = AsHelper.ToDouble((object)AsHelper.Round(IL_PVVariableValue_RPUFaceAmount, 2));
                        AsHelper.CollectionSetValue(IL_PVVariableValue_SegmentsDataCollection, SegmentAmountKey, SegmentAmount);
                    }

                    List<string> IL_PVVariableValue_CovOptionsSegmentsGUIDArray = new List<string>((int)CONST_0);
                    IL_PVVariableValue_CovOptionsSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), (int)CONST_0));
                    IL_PVVariableValue_CovOptionsSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(IL_PVVariableValue_SegmentsDataCollection, "CovOptionsSegmentsGUIDArrayKey");
                    int CovOptionsSegmentsGUIDArrayCount = IL_PVVariableValue_CovOptionsSegmentsGUIDArray.Count;
                    
                    // Coverage option segments only have their status changed, to "03". Their face
                    // amounts and layers are left as they were.
                    for (int covIndex = 0; (covIndex < CovOptionsSegmentsGUIDArrayCount); covIndex++)
                    {
                        int covPosition = covIndex;
                        string CovOptionsSegmentKey = Convert.ToString(AsHelper.ItemAtIndex(IL_PVVariableValue_CovOptionsSegmentsGUIDArray, covPosition));
                        string SegmentStatusCodeKey = "SegmentStatusCode_" + CovOptionsSegmentKey;
                        AsHelper.CollectionSetValue(IL_PVVariableValue_SegmentsDataCollection, SegmentStatusCodeKey, STRING_03_2);
                    }

                    // The fund value in the election month is recorded as the transfer. In the
                    // first branch, RPUTransfer is written only in that month, and every later
                    // call resets it to 0.0.
                    double IL_PVVariableValue_RPUTransfer = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                    AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUTransferKey", IL_PVVariableValue_RPUTransfer);
                    #endregion
                }
                #endregion
            }
            else if (((IL_PVVariableValue_LapseFlag == TRUE) || (IL_PVVariableValue_RPUTriggeredFlag == TRUE)))
            {
                #region Else if statement for TRUE.
                // This branch is reached when the policy has lapsed or the RPU was already
                // elected, which includes every call after the election month. Segments are not
                // touched here.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUTransferKey", CONST_0_0);
                List<double?> IL_PVVariableValue_YearlyRPUFaceAmountArray_Helper = new List<double?>((int)CONST_0);
                IL_PVVariableValue_YearlyRPUFaceAmountArray_Helper.AddRange(Enumerable.Repeat((double?)0, (int)CONST_0));
                IL_PVVariableValue_YearlyRPUFaceAmountArray_Helper = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRPUFaceAmountArrayKey");
                // Appending 0.0 keeps one entry per call, so the yearly array grows the same way
                // in both branches.
                IL_PVVariableValue_YearlyRPUFaceAmountArray_Helper.Add((double?)CONST_0_0);
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyRPUFaceAmountArrayKey", IL_PVVariableValue_YearlyRPUFaceAmountArray_Helper);
                #endregion
            }
            #region Function succeeded.
            // The output collection is passed through a temporary dictionary under "RenameKey" and
            // handed back through the ref parameter. The yearly array written above sits inside
            // it.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(dict, "RenameKey", OutputArraysCollection);
            oOutputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(dict, "RenameKey");
            // The returned dictionary is the ScenarioDataCollection passed in. It carries the
            // flag, face amount, transfer and segment writes made above.
            return ScenarioDataCollection;
            #endregion

        }
    }
}
