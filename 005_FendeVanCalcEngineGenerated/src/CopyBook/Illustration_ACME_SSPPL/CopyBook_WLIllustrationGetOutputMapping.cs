/*
 * Resolves the helper and then writes nothing to either context, so running it leaves illusCtx and
 * genCtx exactly as they were.
 */
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPPL;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPPL
{
    public class CopyBook_WLIllustrationGetOutputMapping : ICopybook
    {
        #region Public Methods

        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            // Get the interface object for all helpers
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
        }

        #endregion

    }
}
