/*
 * Runs the distribution stage of a UL illustration by calling six calculation steps in a fixed
 * order: guaranteed cash value, surrender charges, a preliminary ACB, withdrawals, loans, and a
 * second ACB step. Each step receives the scenario collection and returns one that replaces it, so
 * each step reads what the earlier steps left. Three of the steps also receive the output arrays
 * collection by ref. Whatever that reference holds at the end is handed back to the caller through
 * oOutputArraysCollection.
 */
using System.Collections.Generic;
using System.Linq;
using Ninject;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationProcessDistributions
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized, and shared by
        /// every call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// SolveForDataCollection is only forwarded to the withdrawal and loan steps; the updated
        /// scenario collection comes back as the return value and the output arrays through the ref
        /// parameter.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,  
Dictionary<string, object> SolveForDataCollection, 
Dictionary<string, object> ScenarioDataCollection, 
Dictionary<string, object> OutputArraysCollection,
ref Dictionary<string, object> oOutputArraysCollection )
        {
            // Step 1: Local variable declaration ...
            // Notice that the "Step" numbers do NOT carried over from the ILF into the CalcStep implementations,
            // for ease in later integration of recursive calls.


            // A. Variable Declarations:
            double dcBigNumber = 999999999999;
            int n0 = 1;
            double dcOne = 1;
            double dcZero = 0.00;
            int n1 = 0;
            int cintNegativeOne = -1;
            double dcNegativeOne = -1.00;
            string UlReport_UsedKey_Checked = "CHECKED";
            string UlReport_UsedKey_UnChecked = "UNCHECKED";
            bool ndTrue = true;
            bool n1n2False = false;
            string BasicABCCodetoreturn = "01";
            string IULPREMIUM = "00";
            int Icounter = 1;
            int Icounter0 = 0;
            string DecreaseType = "NA";
            double PIQuestionAnswer = 3.141592;
            int Numpoint25 = 2;



            // 4: create empty collection to return
            Dictionary<string, object> oResultCollection = new Dictionary<string, object>();

            // Step 2: Undo data source code and push into c# code ...



            ScenarioDataCollection = Function_ULIllustrationCalcGuaranteedCashValue.Execute(illusCtx, ScenarioDataCollection);
            ScenarioDataCollection = Function_ULIllustrationCalcSurrenderCharges.Execute(illusCtx, ScenarioDataCollection);
            // OutputArraysCollection is passed twice, by value and by ref; if the callee rebinds
            // the ref argument, this local then names the new dictionary, so the later steps and
            // the hand-off below see it.
            ScenarioDataCollection = Function_ULIllustrationCalcPrelimACB.Execute(illusCtx, ScenarioDataCollection,
OutputArraysCollection, ref OutputArraysCollection);
            ScenarioDataCollection = Function_ULIllustrationProcessWithdrawals.Execute(illusCtx, SolveForDataCollection, ScenarioDataCollection, OutputArraysCollection,
ref OutputArraysCollection);
            ScenarioDataCollection = Function_ULIllustrationProcessLoans.Execute(illusCtx, SolveForDataCollection, ScenarioDataCollection, OutputArraysCollection,
ref OutputArraysCollection);
            ScenarioDataCollection = Function_ULIllustrationCalcPrelimACB2.Execute(illusCtx, ScenarioDataCollection);

            // Storing the current output arrays under "RenameKey" in a fresh dictionary and
            // reading them back assigns them to the caller's ref parameter; the cast expects the
            // stored value to be a Dictionary<string, object>.
            oResultCollection = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(oResultCollection, "RenameKey", OutputArraysCollection);
            oOutputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(oResultCollection, "RenameKey");
            return ScenarioDataCollection;
        }
    }
}
