/*
 * Writes the shared numeric, boolean and flag constants into the generated context; numbers and
 * booleans go through the helper, the rest are strings.
 */
using System;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPUL
{
    public class CopyBook_GlobalConstants_Numeric : global::FendeVan.Engine.Library.Interface.ICopybook
    {
        public void Process(global::FendeVan.Engine.Library.IllustrationContext illusCtx, global::FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPUL.GeneratedContext genCtx)
        {
            global::FendeVan.Engine.Library.Helpers.Interface.IAsHelper ai = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();
            // The infinity value is the finite number 999,999,999,999, so arithmetic and
            // comparisons on it give ordinary results rather than an IEEE infinity.
            genCtx.INFINITY_DECIMAL = ai.ToDouble(999999999999);
            genCtx.ONE_INTEGER = ai.ToInt(1);
            genCtx.ONE_DECIMAL = ai.ToDouble(1);
            genCtx.ZERO_DECIMAL = ai.ToDouble(0);
            genCtx.ZERO_INTEGER = ai.ToInt(0);
            genCtx.NEG_ONE_INTEGER = ai.ToInt(-1);
            genCtx.NEG_ONE_DECIMAL = ai.ToDouble(-1d);
            genCtx.CHECKED = Convert.ToString("CHECKED");
            genCtx.UNCHECKED = Convert.ToString("UNCHECKED");
            genCtx.TRUE = ai.ToBool(true);
            genCtx.FALSE = ai.ToBool(false);
            // YES and NO are the strings "01" and "00", TRUE and FALSE are booleans and TRIGGERED
            // and NOT_TRIGGERED are integers, so each flag must be compared with a value of the
            // matching kind.
            genCtx.YES = Convert.ToString("01");
            genCtx.NO = Convert.ToString("00");
            genCtx.TRIGGERED = ai.ToInt(1);
            genCtx.NOT_TRIGGERED = ai.ToInt(0);
            genCtx.NOT_APPLIES = Convert.ToString("NA");
            genCtx.HARD_CODED_RATE = ai.ToDouble(3.141592);
            genCtx.TWO_INTEGER = ai.ToInt(2);
        }
    }
}
