using System;
using FendeVan.Engine.Library;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    /// <summary>
    /// The half of CopyBook_IllusTradMain that CopyBook_IllustrationTransactionTrad calls. The
    /// shipped half declares the class only: the main traditional calculation it ran for the
    /// anchor scenario (band codes, rate arrays, premiums, face solves, yearly results and the
    /// quick-compare copybooks) stands in neither 005 nor 060, so a run stops here and says so.
    /// </summary>
    public partial class CopyBook_IllusTradMain
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            throw new NotSupportedException("CopyBook_IllusTradMain: the main traditional calculation was not shipped with Illustration_Trad_ACME_Dev_Plan.");
        }
    }
}
