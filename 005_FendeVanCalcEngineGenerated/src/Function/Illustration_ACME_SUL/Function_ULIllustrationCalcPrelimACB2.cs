/*
 * Builds a second preliminary adjusted cost basis. The withdrawal impact and loan impact are
 * subtracted from the value stored under PrelimACBKey, and the result is written to PrelimACB2Key.
 * Because PrelimACBKey is written by the earlier PrelimACB step, that step must run first for this
 * month. When the earlier step skipped its write, this step reads whatever PrelimACBKey already
 * held. The dictionary passed in is updated in place and returned.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    using System;
    using System.Collections.Generic;

    public static class Function_ULIllustrationCalcPrelimACB2
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Function executor for function: Function_ULIllustrationCalcPrelimACB2
        /// </summary>         
        /// <param name="illusCtx">Reference to the current IllustrationContext</param>
        /// <param name="ScenarioDataCollection">Function parameter</param>
        /// <returns>Returns the value of the Function</returns>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,  Dictionary<string, object> ScenarioDataCollection)
        {
            double MAXIMUM_NUMBER = AsHelper.ToDouble(999999999999L);
            int ONE = AsHelper.ToInt(1);
            double DAYS_IN_YEAR = AsHelper.ToDouble(1);
            double ZERO = AsHelper.ToDouble(0);
            
            int SIGN_POSITIVE = AsHelper.ToInt(0);
            int SIGN_NEGATIVE = AsHelper.ToInt(-1);
            double OUT_OF_BOUND_NEGATIVE_NUMBER = AsHelper.ToDouble(-1);
            String CHECKED = Convert.ToString("CHECKED");
            String UNCHECKED = Convert.ToString("UNCHECKED");
            bool FALSE = AsHelper.ToBool(true);
            bool TRUE = AsHelper.ToBool(false);
            String MIDPOINT_CODE = Convert.ToString("01");
            String MANUAL_SEGMENT_MATURITY = Convert.ToString("00");
            int FIVE_SEGMENTS_COUNT = AsHelper.ToInt(1);
            int NO_SEGMENTS = AsHelper.ToInt(0);
            String NA = Convert.ToString("NA");
            double PI = AsHelper.ToDouble(3.141592);
            int TWO = AsHelper.ToInt(2);

            // The three inputs are read from the same scenario dictionary, so they must be set
            // before this call.
            double PrelimACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACBKey"));
            double WithdrawalImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "WithdrawalImpactKey"));
            double LoanImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "LoanImpactKey"));
            
            // Example: a PrelimACB of 16300, a withdrawal impact of 2000 and a loan impact of 500
            // give 13800. There is no floor, so the result can be negative.
            double PrelimACB2 = PrelimACB - WithdrawalImpact - LoanImpact;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACB2Key", PrelimACB2);
            
            // Only PrelimACB2Key changes; PrelimACBKey keeps its value for later steps.
            return ScenarioDataCollection;
        }
    }
}
