using FendeVan.Engine.Library;
using System;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools.Interface;

// Transaction Illustration_Trad [ID:4c22a330-f39b-47b3-9218-5b06510d2a2e]
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
	/// <summary>
	/// The engine finds this transaction by this identifier, so it has to stay the same for callers
	/// that refer to it.
	/// </summary>
	[TransactionGuid("4c22a330-f39b-47b3-9218-5b06510d2a2e")]
	public class transactionIllustration_Trad : ICopybook, ITransaction
	{
		/// <summary>   
		/// The Process Method is the entry point code for every copybook in FendeVan Studio. This is the 
		/// method called by the FendeVan (tm) Engine.  IllustrationContext (illusCtx) and generated context (genCtx)
        /// are required parameters.
        /// 
		/// </summary>
		/// <param name="illusCtx">Illustration Context (object for illustration processing) - Memory Store</param>
		/// <param name="genCtx">Generated context (object containing transaction variables)</param>
		public void Process(IllustrationContext illusCtx, object genCtx)
		{
			// Invoke an instance of the IASHelper interface and load it with NinjectKernelHelper.GetASHelper().
			// Thus, giving ai access to all the methods in IASHelper which is a massive list of methods for data
			// type conversions from application data types to C# data types and documented arithmetic methods
			// required.
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();

            // Runs before the copybooks so that they see an activity effective date even when the
            // input did not supply one.
            NinjectKernelHelper.GetKernel().Get<IActivityTool>().SetActivityEffectiveDateIfMissing(illusCtx);

			// genCtx arrives as object; the dynamic cast resolves the Process overload that takes
			// GeneratedContext at run time, and an incompatible context fails only then. Output
			// mapping runs after the main transaction so it reads its results.
			new CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan.CopyBook_IllustrationTransactionTrad().Process(illusCtx,(dynamic)genCtx);
			new CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan.CopyBook_TradIllustrationOutputMapping().Process(illusCtx,(dynamic)genCtx);

		}
	}
}
