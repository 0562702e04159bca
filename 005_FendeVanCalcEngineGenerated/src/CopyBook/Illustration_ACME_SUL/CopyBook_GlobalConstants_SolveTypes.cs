using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SUL;

// Copybook CopyBook_GlobalConstants_SolveTypes
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SUL
{
	/// <summary>
	/// Copybook CopyBook_GlobalConstants_SolveTypes is a template to explain and
	/// demonstrate coding for a copybook.
	/// </summary>
	public class CopyBook_GlobalConstants_SolveTypes : ICopybook
	{
		/// <summary>
		/// Sets nothing; the solve type codes live in CopyBook_GlobalConstants_AllCodes and
		/// CopyBook_GlobalConstants_IllusTxnCodes.
		/// </summary>
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			// Invoke an instance of the IASHelper interface and load it with NinjectKernelHelper.GetASHelper()
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();
		}
	}
}
