using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

// Copybook CopyBook_TradIllustrationOutputMapping
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
	/// <summary>
	/// Copybook CopyBook_TradIllustrationOutputMapping is a template to explain and
	/// demonstrate coding for a copybook.
	/// </summary>
	public class CopyBook_TradIllustrationOutputMapping : ICopybook
	{
		/// <summary>
		/// Copybook entry point code.  Remember, a copybook is executed as many times
		/// as it is referenced by the transaction.
		/// </summary>
		/// <param name="illusCtx">The illustation context record provided by the Instantiation Record Manager</param>
		/// <param name="genCtx">The generated context representative of the transaction</param>
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			// Invoke an instance of the IASHelper interface and load it with NinjectKernelHelper.GetASHelper()
			// Thus, giving ai access to all the methods in IASHelper which is a massive list of methods for data type
			// conversion from application data types to C# data types and documentd arithmetic methods required.
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();

		}
	}
}
