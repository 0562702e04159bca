/*
 * Fills in an activity effective date on the illustration context when it is missing, then passes
 * both contexts to CopyBook_IllustrationTransactionTrad for the actual processing. The tool and
 * helpers come from the Ninject kernel rather than from constructor injection. The date step runs
 * before the copybook, so the copybook works on the updated context.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.ConcreteImplementation.Model.XmlTransformer;
using FendeVan.Engine.Library.Data;
using FendeVan.Engine.Library.Data.Illustration;
using FendeVan.Engine.Library.Datapool.Interface;
using FendeVan.Engine.Library.Descriptor;
using FendeVan.Engine.Library.Formula;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Management;
using FendeVan.Engine.Library.Ninject;
using FendeVan.Engine.Library.Servers.Interface;
using FendeVan.Engine.Library.Settings;
using FendeVan.Engine.Library.Settings.DataExchange.Interface;
using FendeVan.Engine.Library.Settings.ElementRef.Interface;
using FendeVan.Engine.Library.Settings.Interface;
using FendeVan.Engine.Library.Settings.Products;
using FendeVan.Engine.Library.Settings.Products.Interface;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Utility;
using FendeVan.Engine.Library.Utility.Clone;
using Ninject;
using Ninject.Parameters;
using FendeVan.Engine.Library.Data.Illustration;
using FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;



namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    /// <summary>
    /// The class takes both the copybook and transaction roles, and hands all of its work to
    /// Process.
    /// </summary>
    [TransactionGuidAttribute("4c22a330-f39b-47b3-9218-5b06510d2a2e")]
    public class transactionIllustration_Trad : ICopybook, ITransaction
    {
        /// <summary>
        /// Both contexts go to the copybook as received, apart from the effective-date default.
        /// </summary>
        public void Process(IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
             // The kernel is fetched again on each call. The date is set before the copybook is
             // created, so the copybook sees the filled-in value.
             var asHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
            (NinjectKernelHelper.GetKernel().Get<IActivityTool>()).SetActivityEffectiveDateIfMissing(illusCtx);
            (new CopyBook_IllustrationTransactionTrad()).Process(illusCtx, genCtx);
        }

    }
}
