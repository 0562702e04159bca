/*
 * Writes general numeric, boolean and flag constants into the shared generated context, so other
 * steps compare against fields rather than literals. It only writes and reads no input.
 */
using System;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPPL;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPPL
{
    public class CopyBook_GlobalConstants_Numeric: ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            // 999999999999 is a finite double, exactly representable because it is below 2^53, and
            // it is not double.PositiveInfinity. Any larger value compares greater than it.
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
            // YES and NO are the strings "01" and "00". They are separate from the bool TRUE/FALSE
            // and the int TRIGGERED/NOT_TRIGGERED flags, so pick the field whose type matches the
            // value being tested.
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
