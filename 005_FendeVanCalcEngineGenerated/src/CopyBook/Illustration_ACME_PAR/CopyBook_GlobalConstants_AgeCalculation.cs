/*
 * Writes fixed age-calculation type codes and month bounds into the shared GeneratedContext. Later
 * code reads these fields instead of literals. The five codes are two-digit strings "01" through
 * "05", and the month fields hold 0 for January and 11 for December.
 */
using System;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_PAR;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_PAR
{
    public class CopyBook_GlobalConstants_AgeCalculation : ICopybook
    {
        #region Public Methods

        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            // Get the interface object for all helpers
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            
            
            // The codes are strings, so a match elsewhere must use the exact text including the
            // leading zero; "1" is not equal to "01".
            genCtx.AGE_NEAREST_BDAY_CALC_TYPE = Convert.ToString("01");
            genCtx.AGE_LAST_BDAY_CALC_TYPE = Convert.ToString("02");
            genCtx.AGE_NEXT_BDAY_CALC_TYPE = Convert.ToString("03");
            genCtx.AGE_AT_EOY_CALC_TYPE = Convert.ToString("04");
            genCtx.AGE_AT_BOY_CALC_TYPE = Convert.ToString("05");
            genCtx.JANUARY = ai.ToInt(0);
            genCtx.DECEMBER = ai.ToInt(11);
        }

        #endregion

    }
}
