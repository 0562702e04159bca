/*
 * Acts as the entry transaction for the SUL illustration. Process fills in the activity effective
 * date when illusCtx lacks one, then passes both contexts on to CopyBook_ULIllustration.
 */
using System.Xml.XPath;
using Ninject;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;


using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SUL;



namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SUL
{
	[TransactionGuidAttribute("a34c68aa-179c-4181-8183-e77d69470384")]
	public class transactionIllustration : ICopybook, ITransaction
	{
		public void Process(IllustrationContext illusCtx, object genCtx)
		{
			
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();
			// This runs before the base copybook, so the base copybook works with the date set
			// here.
			NinjectKernelHelper.GetKernel().Get<IActivityTool>().SetActivityEffectiveDateIfMissing(illusCtx);
			
			CopyBook_ULIllustration _base = new CopyBook_ULIllustration();
			// genCtx arrives typed as object. The dynamic cast binds this call at runtime to the
			// actual context type, and a type the base Process doesn't accept throws
			// RuntimeBinderException at this point.
			_base.Process(illusCtx, (dynamic)genCtx);		
		}
	}
}
