/*
 * Writes the age-calculation method codes and the first and last month numbers into the shared
 * generated context for later steps to read. It reads nothing from the illustration context.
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
    public class CopyBook_GlobalConstants_AgeCalculation: ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            // Codes are two-digit strings and match only exact text, so "01" equals
            // AGE_NEAREST_BDAY_CALC_TYPE but "1" does not.
            genCtx.AGE_NEAREST_BDAY_CALC_TYPE = Convert.ToString("01");
            genCtx.AGE_LAST_BDAY_CALC_TYPE = Convert.ToString("02");
            genCtx.AGE_NEXT_BDAY_CALC_TYPE = Convert.ToString("03");
            genCtx.AGE_AT_EOY_CALC_TYPE = Convert.ToString("04");
            genCtx.AGE_AT_BOY_CALC_TYPE = Convert.ToString("05");
            // Months run from 0 to 11 here, one less than DateTime.Month's 1 to 12.
            genCtx.JANUARY = ai.ToInt(0);
            genCtx.DECEMBER = ai.ToInt(11);
        }
    }
}
