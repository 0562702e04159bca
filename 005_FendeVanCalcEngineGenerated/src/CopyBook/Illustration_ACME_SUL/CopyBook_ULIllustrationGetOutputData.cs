/*
 * Declares three copybook types for the SUL illustration output. The partial
 * CopyBook_ULIllustrationGetOutputData adds no members here. In each of the other two, Process
 * resolves an IAsHelper through NinjectKernelHelper and makes no change to illusCtx or genCtx.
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
using FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SUL;


using FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_Strategies;


namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SUL
{
	public partial class CopyBook_ULIllustrationGetOutputData : ICopybook
	{
	}


	public class CopyBook_ULIllustrationGetOutputData_Debug : ICopybook
	{
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();    
		}
	}


	/// <summary>
	/// Same body as the debug class above: Process resolves the helper and returns.
	/// </summary>
	public class CopyBook_ULIllustrationGetOutputMapping : ICopybook
	{
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();
		}
	}
}
