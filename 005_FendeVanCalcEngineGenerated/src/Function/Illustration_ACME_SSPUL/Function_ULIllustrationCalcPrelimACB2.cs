/*
 * Derives a second preliminary ACB by taking PrelimACB, as set by
 * Function_ULIllustrationCalcPrelimACB, and subtracting the month's withdrawal and loan impacts.
 * All three inputs are read from ScenarioDataCollection, and the result is written back to it
 * under PrelimACB2Key. Those three keys must therefore hold the current month's values before this
 * is called.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationCalcPrelimACB2
    {
        #region Constants
        private static readonly IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<IAsHelper>(NinjectKernelHelper.GetKernel());

        #endregion
    #region Function Definition
        /// <summary>
        /// Mutates and returns the same ScenarioDataCollection; no other collection is touched.
        /// </summary>
        public static Dictionary<string, dynamic> Execute(IllustrationContext illusCtx ,Dictionary<string, dynamic> ScenarioDataCollection) {
            #region globalConstants Definition
            //variable declarations
            double unlimitedValue;
            int ZERO;
            double ONE;
            double ZERO_DOLLAR;
            int ZERO_INT;
            int NEG_ONE;
            double NEG_ONE_DOLLAR;
            string CHECKED;
            string UNCHECKED;
            bool TRUE;
            bool FALSE;
            string LEVEL_DB_CODE;
            string LEVEL_SA_CODE;
            int INCREMENTAL_ONE;
            int INCREMENTAL_ZERO;
            string NOT_AVAILABLE;
            double PI;
            int DIGIT_TWO;
            #endregion
            #region inputData Definition

            #endregion
            #region outputData Definition
            #endregion
            #region internalStructures Definition
            //collection class definitions
            //collection object instances
            //simple data field definitions
            double PrelimACB;
            double WithdrawalImpact;
            double LoanImpact;
            #endregion
            #region localVariables Definition
            //collection class definitions
            //collection object instances
            //simple data field definitions
            double PrelimACB2;
            #endregion
            #region secondaryFunctionOutput Definition
            #endregion
            #region storeIntermediatePreCalc Definition
            #endregion
            #region assignConstants Definition
            unlimitedValue = AsHelper.ToDouble(999999999999L);
            //Initialized Global variables
            ZERO = AsHelper.ToInt(1);
            ONE = Convert.ToDouble(1);
            ZERO_DOLLAR = Convert.ToDouble(0);
            ZERO_INT = AsHelper.ToInt(0);
            NEG_ONE = Convert.ToInt32(-1);
            NEG_ONE_DOLLAR = Convert.ToDouble(-1);
            CHECKED = Convert.ToString("CHECKED");
            UNCHECKED = Convert.ToString("UNCHECKED");
            TRUE = AsHelper.ToBool(true);
            FALSE = AsHelper.ToBool(false);
            LEVEL_DB_CODE = Convert.ToString("01");
            LEVEL_SA_CODE = Convert.ToString("00");
            INCREMENTAL_ONE = AsHelper.ToInt(1);
            INCREMENTAL_ZERO = AsHelper.ToInt(0);
            NOT_AVAILABLE = Convert.ToString("NA");
            PI = Convert.ToDouble(3.141592);
            DIGIT_TWO = AsHelper.ToInt(2);
            #endregion
            #region assignInputData
            #region assignStructures

            #endregion
            #region assignFields

            // The prelim ACB step does not write PrelimACBKey when its deposit list is empty, so
            // in that case this reads whatever value the key already held.
            PrelimACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACBKey"));
            // Both impacts are subtracted exactly as read, so a positive impact lowers the result
            // and a negative one raises it.
            WithdrawalImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "WithdrawalImpactKey"));
            LoanImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "LoanImpactKey"));
            #endregion
            #endregion
            #region assignInternalStructures
            #endregion
            #region localFunctionInitialization
            #endregion
            #region localCalculations
            // Example: PrelimACB 1950 with a withdrawal impact of 400 and a loan impact of 150
            // gives 1950 - 400 - 150 = 1400. Nothing clamps the result, so it can go below zero.
            PrelimACB2 = PrelimACB - WithdrawalImpact - LoanImpact;
            // Any earlier PrelimACB2Key value is overwritten, so calling this twice with the same
            // inputs gives the same result rather than accumulating.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACB2Key", PrelimACB2);
            #endregion
            #region assignOutput

            return ScenarioDataCollection;

            #endregion
            } //end of function
    #endregion
        }
}
