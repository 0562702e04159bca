/*
 * Runs one illustration request. Inputs are gathered once. The code then walks the illustration
 * bases of the policy's first illustration request, and each base that passes the condition helper
 * gets a scenario run or a target solve, plus optional post-processing. Each base's results go
 * into illusResultsFinal under a counter key, followed by the scenario count and the common output
 * arrays. allInputs and inputArrays are shared across the loop: the target solve may replace
 * allInputs by ref, and the anchor-basis deposits step replaces inputArrays and writes it back, so
 * later bases and the final output step see those updates.
 */
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationProcessRequest
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Returns the per-base results plus the summary entries added after the loop.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> Execute(IllustrationContext illusCtx, object IllustrationRequestObject)
        {
            string GetSelectedSolveForSubTypeOfCommSchedForSolveForTargetTypeOfNoneKey = string.Empty;
            string CheckedKey = string.Empty;
            int FormulaNumberOneKey = 0;
            bool TrueKey = false;
            string InforceCalculationTypeName = string.Empty;
            string IllustrationRequestGUID = string.Empty;
            DateTime? FromDate = DateTime.MinValue;
            Dictionary<string, object> allInputs = new Dictionary<string, object>();
            Dictionary<string, object> inputArrays = new Dictionary<string, object>();
            Dictionary<string, object> illusResults = new Dictionary<string, object>();
            object IllustrationRequestData = null;
            string RequestGUID = string.Empty;
            int IllustrationIndex = 0;
            int ProcessedIllustrationCounter = 0;
            bool ExecuteEngine = false;
            string IllustrationStopRow = string.Empty;
            int SolveForTargetTriggerValue = 0;
            int ResetSolveForTargetTriggerZeroKey = 0;
            int AnchorBasisIndicator = 0;
            Dictionary<string, object> sovarestCtx = new Dictionary<string, object>();
            Dictionary<string, object> scenarioInputs = new Dictionary<string, object>();
            int IllustrationTerm = 0;
            Dictionary<string, object> illusResultsFinal = new Dictionary<string, object>();
            Dictionary<string, object> segments = new Dictionary<string, object>();
            int MonthsToIllustrateValue = 0;
            int Counter1 = 0;
            System.Collections.Generic.List<FendeVan.Engine.Library.Dcl.IllustrationBasisDcl> IllustrationBases = new List<FendeVan.Engine.Library.Dcl.IllustrationBasisDcl>();
            // Literal codes compared against the stop-option input: "01" forces the solve-for
            // trigger to zero, and "03" enables the target-solve and post-processing branches.
            GetSelectedSolveForSubTypeOfCommSchedForSolveForTargetTypeOfNoneKey = System.Convert.ToString("01");
            CheckedKey = System.Convert.ToString("03");
            FormulaNumberOneKey = AsHelper.ToInt(1);
            TrueKey = AsHelper.ToBool(true);
            ResetSolveForTargetTriggerZeroKey = AsHelper.ToInt(0);
            InforceCalculationTypeName = System.Convert.ToString("NA");
            // The request GUID is stored in allInputs under IllustrationRequestGUIDKey before the
            // input-gathering call, which receives that dictionary.
            IllustrationRequestGUID = System.Convert.ToString((object)AsHelper.GetProperty(IllustrationRequestObject, "IllustrationRequestGUID"));
            FromDate = AsHelper.ConvertToDateTime((object)AsHelper.GetProperty(IllustrationRequestObject, "StartDate"));
            allInputs = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(allInputs, "IllustrationRequestGUIDKey", (object)IllustrationRequestGUID);
            allInputs = Function_ULIllustrationGetInputData.Execute(illusCtx, allInputs, IllustrationRequestObject);
            // The direct cast throws InvalidCastException if the stored item exists but is not a
            // Dictionary<string, object>.
            inputArrays = (System.Collections.Generic.Dictionary<string, object>)(object)AsHelper.ItemAtIndex(allInputs, "InputArraysCollectionKey");
            illusResultsFinal = new Dictionary<string, object>();
            // Bases come from illusCtx.Policy, not from IllustrationRequestObject. First() throws
            // InvalidOperationException when the policy has no illustration requests.
            IllustrationBases = illusCtx.Policy.IllustrationRequests.First().IllustrationBases;
            Counter1 = 0;
            while (Counter1 < IllustrationBases.Count)
            {
                Dictionary<string, object> conditionData = new Dictionary<string, object>(){{ "IllustrationRequestGUID", IllustrationRequestGUID }};
                // Bases for which the condition helper reports false are skipped entirely and
                // leave no entry in illusResultsFinal.
                if (!NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IConditionHelper>().ConditionIsFalse(conditionData, IllustrationBases[Counter1]))
                {
                    IllustrationRequestData = IllustrationBases[Counter1];
                    RequestGUID = System.Convert.ToString((object)AsHelper.GetProperty(IllustrationRequestObject, "IllustrationRequestGUID"));
                    if ((RequestGUID == IllustrationRequestGUID))
                    {
                        IllustrationIndex = Counter1;
                        // Result keys are the base index plus one, so skipped bases leave gaps.
                        // For example, if only bases 0 and 2 pass, keys 1 and 3 are written and
                        // the scenario count at the end is 3. If none pass, it stays 0.
                        ProcessedIllustrationCounter = IllustrationIndex + 1;
                        // When IllustratePolicyKey is false, no calculation runs for this base,
                        // and the entry stored below is whatever illusResults already holds: the
                        // previous base's results, or the empty initial dictionary.
                        ExecuteEngine = AsHelper.ToBool((object)AsHelper.ItemAtIndex(allInputs, "IllustratePolicyKey"));
                        if ((ExecuteEngine == TrueKey))
                        {
                            IllustrationStopRow = System.Convert.ToString((object)AsHelper.ItemAtIndex(allInputs, "IllustrationStopOptionKey"));
                            SolveForTargetTriggerValue = AsHelper.ToInt((object)AsHelper.ItemAtIndex(inputArrays, "SolveForTargetTriggerKey"));
                            // The reset is written back into inputArrays as well as the local
                            // value, so the scenario functions reading inputArrays also see a zero
                            // trigger.
                            if ((IllustrationStopRow == GetSelectedSolveForSubTypeOfCommSchedForSolveForTargetTypeOfNoneKey))
                            {
                                SolveForTargetTriggerValue = ResetSolveForTargetTriggerZeroKey;
                                AsHelper.CollectionSetValue(inputArrays, "SolveForTargetTriggerKey", (object)SolveForTargetTriggerValue);
                            }
                            AnchorBasisIndicator = AsHelper.ToInt((object)AsHelper.GetProperty(IllustrationRequestData, "AnchorBasisIndicator"));
                            // With a zero trigger, a fresh context marks the solve type and
                            // subtype as "NA", and the specified scenario runs over
                            // IllustrationYearsLoopDurationKey years.
                            if ((SolveForTargetTriggerValue == ResetSolveForTargetTriggerZeroKey))
                            {
                                sovarestCtx = new Dictionary<string, object>();
                                AsHelper.CollectionSetValue(sovarestCtx, "SolveForTargetTriggerKey", (object)ResetSolveForTargetTriggerZeroKey);
                                AsHelper.CollectionSetValue(sovarestCtx, "TargetSolveTypeKey", (object)InforceCalculationTypeName);
                                AsHelper.CollectionSetValue(sovarestCtx, "TargetSolveSubTypeKey", (object)InforceCalculationTypeName);
                                scenarioInputs = Function_ULIllustrationGetScenarioInputData.Execute(illusCtx, IllustrationRequestData, allInputs, sovarestCtx);
                                IllustrationTerm = AsHelper.ToInt((object)AsHelper.ItemAtIndex(allInputs, "IllustrationYearsLoopDurationKey"));
                                illusResults = Function_ULIllustrationSpecifiedScenario.Execute(illusCtx, inputArrays, sovarestCtx, scenarioInputs, IllustrationTerm);
                            }
                            // The target solve replaces the results and may replace allInputs
                            // through ref. If the trigger is neither 0 nor 1, or is 1 without stop
                            // option "03", illusResults is not recomputed here.
                            if ((SolveForTargetTriggerValue == FormulaNumberOneKey) && (IllustrationStopRow == CheckedKey))
                            {
                                illusResults = Function_ULIllustrationApplyTargetSolve.Execute(illusCtx, IllustrationRequestData, ref allInputs);
                            }
                            // The effective trigger is recorded in the results, including the
                            // zeroed value when stop option "01" applied.
                            AsHelper.CollectionSetValue(illusResults, "SolveForTargetTriggerKey", (object)SolveForTargetTriggerValue);
                            // The three anchor-basis checks share one condition and run in order:
                            // commissions, then validation against SegmentsDataCollectionKey, then
                            // the deposits step, which reads the validated results.
                            if ((IllustrationStopRow == CheckedKey))
                            {
                                if ((AnchorBasisIndicator == FormulaNumberOneKey))
                                {
                                    illusResults = Function_ULIllustrationCalcCommissions.Execute(illusCtx, allInputs, illusResults);
                                }
                                if ((AnchorBasisIndicator == FormulaNumberOneKey))
                                {
                                    segments = (System.Collections.Generic.Dictionary<string, object>)(object)AsHelper.ItemAtIndex(allInputs, "SegmentsDataCollectionKey");
                                    illusResults = Function_ULIllustrationValidateScenario.Execute(illusCtx, segments, illusResults);
                                }
                                if ((AnchorBasisIndicator == FormulaNumberOneKey))
                                {
                                    MonthsToIllustrateValue = AsHelper.ToInt((object)AsHelper.ItemAtIndex(allInputs, "MonthsToIllustrateKey"));
                                    inputArrays = Function_ULIllustrationGetAnchorBasisDeposits.Execute(illusCtx, MonthsToIllustrateValue, inputArrays, illusResults);
                                    // Writing the new arrays back keeps allInputs consistent for
                                    // the years-in-force step, later bases and the common output
                                    // step.
                                    AsHelper.CollectionSetValue(allInputs, "InputArraysCollectionKey", (object)inputArrays);
                                }
                                // IRRs and years in force run for every base under stop option
                                // "03", whether or not it is the anchor basis.
                                illusResults = Function_ULIllustrationCalcIRRs.Execute(illusCtx, illusResults);
                                illusResults = Function_ULIllustrationCalcYearsInForce.Execute(illusCtx, allInputs, illusResults);
                            }
                        }
                        AsHelper.CollectionSetValue(illusResultsFinal, ProcessedIllustrationCounter, (object)illusResults);
                    }
                }
                Counter1++;
            }
            // The count is stored before the common output step so that step can read it from
            // illusResultsFinal.
            AsHelper.CollectionSetValue(illusResultsFinal, "NumberOfScenariosKey", (object)ProcessedIllustrationCounter);
            illusResultsFinal = Function_ULIllustrationGetCommonOutputArrays.Execute(illusCtx, allInputs, illusResultsFinal);
            return illusResultsFinal;
        }
    }
}
