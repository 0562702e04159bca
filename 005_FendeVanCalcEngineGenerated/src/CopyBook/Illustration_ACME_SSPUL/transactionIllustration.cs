/*
 * Runs the UL illustration transaction: it fills in the activity effective date when it is
 * missing, then passes the same two contexts to CopyBook_ULIllustration.
 */
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPUL;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPUL
{
    [TransactionGuidAttribute("9a1d78e1-b3a4-4160-8097-95902b97a9e8")]
    public class transactionIllustration: ICopybook, ITransaction
    {
        /// <summary>
        /// genCtx is dynamic, so member access on it is bound at run time, and a missing member
        /// fails only when it is reached.
        /// </summary>
        public void Process(IllustrationContext illusCtx, dynamic genCtx)
        {
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IActivityTool>().SetActivityEffectiveDateIfMissing(illusCtx);
            new CopyBook_ULIllustration().Process(illusCtx, genCtx);
        }
    }
}
