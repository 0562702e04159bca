using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPUL;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPUL
{
    public partial class CopyBook_ULIllustrationGetOutputData: ICopybook
    {
    }
}
