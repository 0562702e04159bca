/*
 * Runs one strategy illustration request from start to finish and returns the scenario results.
 * The request's GUID seeds an input dictionary, which is filled by the input-data step. If the
 * solve-for target trigger is on, the target-solve step runs and its output replaces those inputs.
 * The specified scenario then runs for the loop duration read from the inputs. Finally, the yearly
 * durations and attained ages are copied from the inputs into the returned dictionary.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
    public  static class Function_StratIllustrationProcessRequest
    {
        // As Helper
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        public static Dictionary<string,object> Execute(IllustrationContext illusCtx , object IllustrationRequestObject)
        {
            Dictionary<string,object> result = default(Dictionary<string,object>);
            int solveTriggerOn = 0;
            string illustrationRequestGuid = string.Empty;
            Dictionary<string,object> inputData = default(Dictionary<string,object>);
            Dictionary<string,object> inputArrays = default(Dictionary<string,object>);
            Dictionary<string,object> solveForData = default(Dictionary<string,object>);
            int solveForTrigger = 0;
            int loopDuration = 0;
            List<int?> yearDurations = default(List<int?>);
            List<int?> attainedAges = default(List<int?>);
            // Variable Initialization
            result = new Dictionary<string, object>();
            // The trigger counts as on only when the stored value equals 1, so a value of 0 or 2
            // skips the target solve.
            solveTriggerOn = AsHelper.ToInt((1));
            illustrationRequestGuid = System.Convert.ToString((object)AsHelper.GetProperty(IllustrationRequestObject, "IllustrationRequestGUID"));
            // Get Input Data
            inputData = new Dictionary<string,object>();
            AsHelper.CollectionSetValue(inputData, "IllustrationRequestGUIDKey", (object)illustrationRequestGuid);
            // The dictionary returned here replaces the one seeded with the GUID, and every later
            // lookup reads from it.
            inputData = Function_StratIllustrationGetInputData.Execute(illusCtx , inputData, IllustrationRequestObject);
            // Solve For Trigger True
            inputArrays = (Dictionary<string,object>)AsHelper.ItemAtIndex(inputData, "InputArraysCollectionKey");
            // These direct casts throw InvalidCastException if the stored value is not a
            // Dictionary<string,object>.
            solveForData = (Dictionary<string,object>)AsHelper.ItemAtIndex(inputArrays, "SolveForDataCollectionKey");
            solveForTrigger = AsHelper.ToInt((object)AsHelper.ItemAtIndex(solveForData, "SolveForTargetTriggerKey"));
            // Every later step reads from inputData, so once it is replaced here the scenario and
            // the yearly arrays use the solved inputs.
            if(solveForTrigger == solveTriggerOn)
            {
               // Perform Target Solve
               inputData = Function_StratIllustrationApplyTargetSolve.Execute(illusCtx , inputData);
            }
            // Run Specified Scenario
            loopDuration = AsHelper.ToInt((object)AsHelper.ItemAtIndex(inputData, "IllustrationYearsLoopDurationKey"));
            // The scenario's dictionary replaces the empty one created at the start, so the yearly
            // arrays below are added to the scenario output.
            result = Function_StratIllustrationSpecifiedScenario.Execute(illusCtx , inputData, loopDuration);
            // Get Derived Inputs
            yearDurations = (List<int?>)AsHelper.ItemAtIndex(inputData, "YearDurationYearlyArrayKey");
            AsHelper.CollectionSetValue(result, "YearDurationYearlyArrayKey", (object)yearDurations);
            attainedAges = (List<int?>)AsHelper.ItemAtIndex(inputData, "AttainedAgeYearlyArrayKey");
            AsHelper.CollectionSetValue(result, "AttainedAgeYearlyArrayKey", (object)attainedAges);
            return result;
        }
        
    }
}
