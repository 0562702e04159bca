/*
 * Writes general numeric, boolean and flag constants into GeneratedContext, converting numbers
 * through IAsHelper. Process only writes to genCtx.
 */
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_PAR;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_PAR
{
    public class CopyBook_GlobalConstants_Numeric : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            // numeric values
            genCtx.INFINITY_DECIMAL = ai.ToDouble(999999999999L);
            genCtx.ONE_INTEGER = ai.ToInt(1);
            genCtx.ONE_DECIMAL = ai.ToDouble(1);
            genCtx.ZERO_DECIMAL = ai.ToDouble(0);
            genCtx.ZERO_INTEGER = ai.ToInt(0);
            genCtx.NEG_ONE_INTEGER = ai.ToInt(-1);
            genCtx.NEG_ONE_DECIMAL = ai.ToDouble(-1d);

            // alphanumeric values
            genCtx.CHECKED = "CHECKED";
            genCtx.UNCHECKED = "UNCHECKED";
            genCtx.TRUE = ai.ToBool(true);
            genCtx.FALSE = ai.ToBool(false);
            genCtx.YES = "01";
            genCtx.NO = "00";
            // Holds the same helper results as ONE_INTEGER and ZERO_INTEGER.
            genCtx.TRIGGERED = ai.ToInt(1);
            genCtx.NOT_TRIGGERED = ai.ToInt(0);
            genCtx.NOT_APPLIES = "NA";

            genCtx.HARD_CODED_RATE = ai.ToDouble(3.141592);
            genCtx.TWO_INTEGER = ai.ToInt(2);
        }
    }
}
