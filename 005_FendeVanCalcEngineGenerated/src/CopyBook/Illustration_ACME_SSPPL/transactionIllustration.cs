/*
 * Serves as the transaction entry point. It fills in the activity effective date if missing, then
 * hands control to the main WL illustration copybook. genCtx arrives typed as object.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
using CopyBook_WLIllustration = FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPPL.CopyBook_WLIllustration;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPPL;
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPPL
{
    [TransactionGuid("3b3070e9-15cb-4380-a561-7232ba5e7368")]
    public class transactionIllustration : ICopybook, ITransaction
    {
        #region Public Methods

        public void Process(IllustrationContext illusCtx, object genCtx)
        {
            // Get the interface object for all helpers
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            
            
            // This runs before the copybook so that the illustration works on a context whose
            // activity effective date has already been filled in if it was absent.
            NinjectKernelHelper.GetKernel().Get<IActivityTool>().SetActivityEffectiveDateIfMissing(illusCtx);
            // The cast to dynamic makes the Process call bind at run time to genCtx's actual type.
            // If that type fits no Process overload, the call fails with a runtime binder
            // exception instead of a compile error.
            new CopyBook_WLIllustration().Process(illusCtx, (dynamic)genCtx);
        }

        #endregion

    }
}
