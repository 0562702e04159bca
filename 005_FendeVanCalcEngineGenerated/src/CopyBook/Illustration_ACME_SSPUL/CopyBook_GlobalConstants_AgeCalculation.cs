/*
 * Writes the age-calculation type codes and the first and last month indexes into the shared
 * generated context, for later copybooks to compare against; it reads nothing from either context.
 */
using System;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPUL
{
    public class CopyBook_GlobalConstants_AgeCalculation : global::FendeVan.Engine.Library.Interface.ICopybook
    {
        public void Process(global::FendeVan.Engine.Library.IllustrationContext illusCtx, global::FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPUL.GeneratedContext genCtx)
        {
            global::FendeVan.Engine.Library.Helpers.Interface.IAsHelper ai = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();
            // The codes are two-character strings, so matching input must be "01", not "1".
            genCtx.AGE_NEAREST_BDAY_CALC_TYPE = Convert.ToString("01");
            genCtx.AGE_LAST_BDAY_CALC_TYPE = Convert.ToString("02");
            genCtx.AGE_NEXT_BDAY_CALC_TYPE = Convert.ToString("03");
            genCtx.AGE_AT_EOY_CALC_TYPE = Convert.ToString("04");
            genCtx.AGE_AT_BOY_CALC_TYPE = Convert.ToString("05");
            // JANUARY is 0 and DECEMBER is 11, so months are indexed 0 through 11 rather than 1
            // through 12.
            genCtx.JANUARY = ai.ToInt(0);
            genCtx.DECEMBER = ai.ToInt(11);
        }
    }
}
