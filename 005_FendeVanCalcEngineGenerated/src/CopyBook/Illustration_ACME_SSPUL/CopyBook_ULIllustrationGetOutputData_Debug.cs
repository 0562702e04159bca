/*
 * Process fetches the shared helper and returns without reading or writing either context, so
 * running this copybook changes no illustration state.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPUL;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPUL
{
    public class CopyBook_ULIllustrationGetOutputData_Debug: ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
        }
    }
}
