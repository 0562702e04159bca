/*
 * Copybook step whose Process gets a helper from NinjectKernelHelper.GetAsHelper and then returns,
 * without reading or setting anything on either context.
 */
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_Strategies
{
	using FendeVan.Engine.Library.Tools.Interface;
	using FendeVan.Engine.Library.Helpers.Interface;
	using FendeVan.Engine.Library.Infrastructure.Ninject;
	
	using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_Strategies;
	
	using FendeVan.Engine.Library;
	
	public class CopyBook_GlobalConstants_ValidationCodes : FendeVan.Engine.Library.Interface.ICopybook
	{
		/// <summary>
		/// Neither argument is touched, so this step leaves every GeneratedContext field as it
		/// found it.
		/// </summary>
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			// CopyBook CopyBook_GlobalConstants_ValidationCodes
			var ai = NinjectKernelHelper.GetAsHelper();
		}
	}
}
