using System;
using FendeVan.Engine.Library;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    /// <summary>
    /// The half of CopyBook_IllusTradMain that CopyBook_IllustrationTransactionTrad calls. The
    /// shipped half declares the class only. The copybooks it would call stand in the folder (the
    /// quick compare ones, the CALC rate ones, CALCIRR, IllustrationOutputTrad), but no copybook in
    /// 005 or 060 fills the yearly premiums they and the core's data providers read
    /// (TotalModalPolicyPremiumArray, TotalModalInsurancePremiumArray), nor the coverage values
    /// they start from (FaceAmount, NumberOfQuickCompares, CurrentPolicyYear): the main
    /// traditional calculation was not shipped, so a run stops here and says so.
    /// </summary>
    public partial class CopyBook_IllusTradMain
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            throw new NotSupportedException("CopyBook_IllusTradMain: the main traditional calculation was not shipped with Illustration_Trad_ACME_Dev_Plan: no copybook fills TotalModalPolicyPremiumArray.");
        }
    }
}
