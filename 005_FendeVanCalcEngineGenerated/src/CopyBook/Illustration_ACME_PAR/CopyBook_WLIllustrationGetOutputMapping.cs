/*
 * Resolves the shared helper and nothing else: it writes no field of either context, so callers
 * get no output values from it.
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
    public class CopyBook_WLIllustrationGetOutputMapping : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
			#region AsHelper Declarations
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();
			#endregion
        }
    }
}
