/*
 * Sets fixed numeric, boolean and text constants on genCtx for other copybooks to compare against.
 * Nothing is read from the context, so every run writes the same values. It has to run before any
 * code that reads these fields.
 */
using System;
using Ninject;
using Ninject.Parameters;
using FendeVan.CalcEngine.Generated.Util;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Rate;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_GlobalConstants_Numeric : FendeVan.Engine.Library.Interface.ICopybook
    {
        public void Process(FendeVan.Engine.Library.IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
            IAsHelper helper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();

            genCtx.INFINITY_DECIMAL = helper.ToDouble(999999999999);
            genCtx.ONE_INTEGER = helper.ToInt(1);
            genCtx.ONE_DECIMAL = helper.ToDouble(1);
            genCtx.ZERO_DECIMAL = helper.ToDouble(0);
            genCtx.ZERO_INTEGER = helper.ToInt(0);
            genCtx.NEG_ONE_INTEGER = helper.ToInt(-1);
            genCtx.NEG_ONE_DECIMAL = helper.ToDouble(-1.0);
            genCtx.CHECKED = Convert.ToString("CHECKED");
            genCtx.UNCHECKED = Convert.ToString("UNCHECKED");
            genCtx.TRUE = helper.ToBool(true);
            genCtx.FALSE = helper.ToBool(false);
            // YES and NO are the text codes "01" and "00", not booleans, so they compare against
            // string fields.
            genCtx.YES = Convert.ToString("01");
            genCtx.NO = Convert.ToString("00");
            // TRIGGERED and NOT_TRIGGERED are integer flags 1 and 0, separate from the boolean
            // TRUE and FALSE.
            genCtx.TRIGGERED = helper.ToInt(1);
            genCtx.NOT_TRIGGERED = helper.ToInt(0);
            genCtx.NOT_APPLIES = Convert.ToString("NA");
            genCtx.HARD_CODED_RATE = helper.ToDouble(3.141592);
            genCtx.TWO_INTEGER = helper.ToInt(2);
        }
    }
}
