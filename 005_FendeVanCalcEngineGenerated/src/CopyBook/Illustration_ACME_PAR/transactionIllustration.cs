/*
 * Entry point of the PAR illustration transaction. It fills in a missing activity effective date
 * on the illustration context, then passes both contexts to the whole-life illustration copybook.
 */
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library;
using System.Diagnostics;
using System.Dynamic;
using FendeVan.Engine.Library.Helpers;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_PAR;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_PAR
{
	/// <summary>
	/// The fixed GUID attribute ties this class to a transaction identity outside the class.
	/// </summary>
	[TransactionGuid("90ae81b8-236e-41c2-8ece-461a63ccbb19")]
    public class transactionIllustration : ICopybook, ITransaction
    {
        /// <summary>
        /// The context arrives typed as object and is cast to dynamic, so the copybook call is
        /// bound at run time. A genCtx of the wrong type fails only when this line runs, not at
        /// compile time.
        /// </summary>
        public void Process(IllustrationContext illusCtx, object genCtx)
        {
			#region AsHelper Declarations
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();
			#endregion
			#region Step_833
			(NinjectKernelHelper.GetKernel().Get<IActivityTool>()).SetActivityEffectiveDateIfMissing(illusCtx);
			#endregion
			#region Step_848
			(new CopyBook_WLIllustration()).Process(illusCtx, (dynamic)genCtx);
			#endregion
        }
    }
}
