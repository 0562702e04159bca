/*
 * Process gets the helper from NinjectKernelHelper and then ends; neither the illustration context
 * nor the generated context is read or changed.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPUL;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPUL
{
    public class CopyBook_ULIllustrationGetOutputMapping: ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
        }
    }
}
