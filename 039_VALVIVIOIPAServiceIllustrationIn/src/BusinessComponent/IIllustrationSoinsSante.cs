/*
 * Declares the setup of a health-care policy from a platform and a product family, with an
 * overload that also takes a database context to work within.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.DatabaseContexts;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent
{
    public interface IIllustrationSoinsSante
    {
        void InitialiserPoliceSoinsSante(IPAPolicyEx police, string plateforme, PolicyProductType famille);
        void InitialiserPoliceSoinsSante(IPAPolicyEx police, string plateforme, PolicyProductType famille, IFendeVanDbContext contexteBD);
    }
}
