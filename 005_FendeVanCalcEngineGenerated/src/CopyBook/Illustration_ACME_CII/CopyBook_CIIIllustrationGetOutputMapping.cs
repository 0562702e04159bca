/*
 * Supplies a copybook step for the illustration calculation whose Process call obtains an
 * IAsHelper through NinjectKernelHelper and otherwise reads and writes neither context.
 */
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_CII;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_CII
{
    public class CopyBook_CIIIllustrationGetOutputMapping : ICopybook
    {
        public void Process(IllustrationContext illusCtx, 
                            GeneratedContext genCtx)
        {
            // The helper is held only in this local, so nothing obtained here outlives the call.
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
        }
    }
}
