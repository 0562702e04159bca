using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public partial class CopyBook_IllusTradMain : ICopybook
    {
    }
}
