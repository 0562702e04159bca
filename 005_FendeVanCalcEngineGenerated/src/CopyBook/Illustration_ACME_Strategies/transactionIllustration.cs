/*
 * Holds the strategy illustration's transaction entry point, which fills in a missing activity
 * effective date and then runs the strategy illustration copybook; the other class here writes
 * nothing to its context.
 */
using Ninject;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_Strategies
{
    public class CopyBook_StratIllustrationGetOutputMapping : global::FendeVan.Engine.Library.Interface.ICopybook
    {
        public void Process(global::FendeVan.Engine.Library.IllustrationContext illusCtx, global::FendeVan.CalcEngine.Generated.Context.Illustration_ACME_Strategies.GeneratedContext genCtx)
        {
            global::FendeVan.Engine.Library.Helpers.Interface.IAsHelper ai = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();
        }
    }
    [global::FendeVan.Engine.Library.TransactionGuid("c6c2a49a-81a6-4be5-a9fb-60dca428f184")]
    public class transactionIllustration : global::FendeVan.Engine.Library.Interface.ICopybook, global::FendeVan.Engine.Library.Interface.ITransaction
    {
        public void Process(global::FendeVan.Engine.Library.IllustrationContext illusCtx, dynamic genCtx)
        {
            global::FendeVan.Engine.Library.Helpers.Interface.IAsHelper ai = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();
            // Runs first, so the strategy copybook sees an effective date already set.
            FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<global::FendeVan.Engine.Library.Tools.Interface.IActivityTool>().SetActivityEffectiveDateIfMissing(illusCtx);
            // Because genCtx is dynamic, this call is bound at runtime against the object's actual
            // type.
            new global::FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_Strategies.CopyBook_StratIllustration().Process(illusCtx, genCtx);
        }
    }
}
