/*
 * Sets "InvestmentBonusKey" in the scenario collection to 0.0 as a double and returns the same
 * dictionary, so any investment bonus value held under that key before the call is overwritten.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using System;
using System.Collections.Generic;
using Ninject;
using Ninject.Parameters;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationSetBOMValues
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by all
        /// calls.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Mutates the dictionary it is given and returns that same instance. The context parameter
        /// is not read.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string,object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string,object> ScenarioDataCollection)
        {
            System.Double BAD = System.Convert.ToDouble(999999999999);
            System.Int32 BTRUN = AsHelper.ToInt(1);
            System.Double BTZFB = System.Convert.ToDouble(1);
            System.Double BTZNMB = System.Convert.ToDouble(0);
            System.Int32 BTZNMI = AsHelper.ToInt(0);
            System.Int32 BTZNMJ = AsHelper.ToInt(-1);
            System.Double BTZQA = System.Convert.ToDouble(-1);
            System.String C_CHECKED = System.Convert.ToString("CHECKED");
            System.String C_UNCHECKED = System.Convert.ToString("UNCHECKED");
            System.Boolean CFALSE = AsHelper.ToBool(true);
            System.Boolean CTRUE = AsHelper.ToBool(false);
            System.String D_01 = System.Convert.ToString("01");
            System.String D_00 = System.Convert.ToString("00");
            System.Int32 FLAG_OFF = AsHelper.ToInt(1);
            System.Int32 FLAG_ON = AsHelper.ToInt(0);
            System.String GB_NA = System.Convert.ToString("NA");
            System.Double GB_PAI = System.Convert.ToDouble(3.141592);
            System.Int32 ILLMODETAM = AsHelper.ToInt(2);

            // BTZNMB is 0.0, so the stored value is a double zero.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "InvestmentBonusKey", (System.Double)(BTZNMB));
            
            return ScenarioDataCollection;
        }
    }
}
