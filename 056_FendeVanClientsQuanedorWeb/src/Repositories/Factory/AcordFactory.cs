using FendeVan.Shared.Infrastructure.Ninject;

namespace FendeVan.Clients.Quanedor.Web.Repositories.Factory
{
    /// <summary>
    /// The core's ACORD factory over the Quanedor models as well: the IPA product objects (the
    /// coverage and cov option products, the IPA configuration and extension parts the services
    /// read) are found by their element names before the core's of the same names.
    /// </summary>
    public class AcordFactory : FendeVan.Core.Repositories.Factory.AcordFactory
    {
        public AcordFactory(IFendeVanKernel fendeVanKernel) : base(fendeVanKernel)
        {
            namespaceList.InsertRange(0, new[]
            {
                "VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.{0}, FendeVan.Core",
                "VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions.{0}, FendeVan.Core",
                "FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions.{0}, FendeVan.Core"
            });
        }
    }
}
