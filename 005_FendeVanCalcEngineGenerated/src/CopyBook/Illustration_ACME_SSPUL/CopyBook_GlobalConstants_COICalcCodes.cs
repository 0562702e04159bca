/*
 * Writes the rounding, COI calculation and rating-factor type codes into the generated context as
 * two-digit strings.
 */
using System;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPUL
{
    public class CopyBook_GlobalConstants_COICalcCodes : global::FendeVan.Engine.Library.Interface.ICopybook
    {
        public void Process(global::FendeVan.Engine.Library.IllustrationContext illusCtx, global::FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPUL.GeneratedContext genCtx)
        {
            global::FendeVan.Engine.Library.Helpers.Interface.IAsHelper ai = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();
            genCtx.STANDARD_TWODIG_ROUNDING = Convert.ToString("01");
            genCtx.TWOSTEP_TWODIG_ROUNDING = Convert.ToString("02");
            // The AllCodes copybook writes these same fields with the same values, so whichever of
            // the two runs later sets them; keep both in step.
            genCtx.COI_CALCULATION_TYPE_LEVEL = Convert.ToString("01");
            genCtx.COI_CALCULATION_TYPE_YRT = Convert.ToString("02");
            genCtx.RATING_FACTOR_TYPE_MORT_RATING = Convert.ToString("01");
            genCtx.RATING_FACTOR_TYPE_ADDITIONAL_COI = Convert.ToString("02");
        }
    }
}
