/*
 * Runs one illustration month of a scenario through a fixed chain of calculators: NCPI,
 * accumulated charges, net amount at risk, death benefit, cash surrender value, transfer values
 * and cash dividend. Each step takes the scenario dictionary returned by the step before and hands
 * back a dictionary, so the order matters wherever a step reads keys that an earlier step writes.
 * The net amount at risk step, for instance, stores NAARKey from the fund value, face amount and
 * that month's death benefit option. The output arrays are passed into the transfer value step and
 * then handed back through the by-reference parameter.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    
    
    public static class Function_ULIllustrationCalcMiscPolicyValues
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper =
            Ninject.ResolutionExtensions.Get<IAsHelper>(NinjectKernelHelper.GetKernel());

        
        /// <summary>
        /// Function: ULIllustrationCalcMiscPolicyValues
        /// </summary>
        /// <param name="illusCtx">IllustrationContext</param> 
        /// <param name="ScenarioDataCollection">Dictionary of Scenario Specific Data</param> 
        /// <param name="OutputArraysCollection">Dictionary of Output Arrays</param> 
        /// <param name="oOutputArraysCollection">Modified Output Arrays Data Collection from Dictionary of Output Arrays, pass by reference.</param>
        /// <returns>ScenarioDataCollection</returns>    
        public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx
            , System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection
            , System.Collections.Generic.Dictionary<string, object> OutputArraysCollection
            , ref System.Collections.Generic.Dictionary<string, object> oOutputArraysCollection)
        {

            #region
            // Local Variables
            bool RPUTriggeredFlag = false;
            // The illustration month is counted from 1.
            int IllustrationMonth = 0;
            // Zero-based position of the month in monthly arrays, passed to the NCPI step.
            int IllustrationMonthIndex = 0;
            // Temporary wrapper used only to route the output arrays back to the caller.
            System.Collections.Generic.Dictionary<string, object> RenameStructureCollection = new System.Collections.Generic.Dictionary<string, object>();
            #endregion
            {
                //=======================================================
                // SECTION 1: INITIALIZE SCENARIO SPECIFIC VARIABLES
                //=======================================================
                //Initialize Variables
                RPUTriggeredFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTriggeredFlagKey"));
                IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
                // For example, month 1 gives index 0 and month 12 gives index 11.
                IllustrationMonthIndex = IllustrationMonth - 1;

                //=======================================================
                // SECTION 2: CALCULATE SCENARIO SPECIFIC MISCELLANEOUS POLICY VALUES
                //=======================================================
                // Calculate Monthly NCPI
                ScenarioDataCollection = Function_ULIllustrationCalcPolicyNCPI.Execute(illusCtx, IllustrationMonthIndex, ScenarioDataCollection);
                // Calculate Accumulated Charges
                ScenarioDataCollection = Function_ULIllustrationCalcPolicyACB.Execute(illusCtx, ScenarioDataCollection);
                // Calculate Net Amount At Risk
                ScenarioDataCollection = Function_ULIllustrationCalcNetAmountAtRisk.Execute(illusCtx, ScenarioDataCollection);
                // Calculate Death Benefit
                ScenarioDataCollection = Function_ULIllustrationCalcPolicyDeathBenefit.Execute(illusCtx, ScenarioDataCollection);
                // Calculate Cash Surrender Value
                ScenarioDataCollection = Function_ULIllustrationCalcPolicyCSV.Execute(illusCtx, ScenarioDataCollection);
                // Calculate Transfer Values
                ScenarioDataCollection = Function_ULIllustrationCalcTransferValues.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection);
                // Calculate Cash Dividend Amount
                ScenarioDataCollection = Function_ULIllustrationCalcPolicyCDA.Execute(illusCtx, ScenarioDataCollection);
                RenameStructureCollection = new System.Collections.Generic.Dictionary<string, object>();
                // The incoming output arrays are stored in a fresh dictionary under a single key
                // and then read straight back out.
                AsHelper.CollectionSetValue(RenameStructureCollection, "RenameKey", OutputArraysCollection);
                // The value read back is cast to a dictionary, so anything else stored under the
                // key would throw InvalidCastException here.
                oOutputArraysCollection = (System.Collections.Generic.Dictionary<string, object>)(AsHelper.ItemAtIndex(RenameStructureCollection, "RenameKey"));
                // This is the dictionary returned by the cash dividend step, the last in the
                // chain.
                return ScenarioDataCollection;
            }
        }
    }
}
