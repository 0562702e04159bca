using FendeVan.Core.Workflows.PolicyProducts.Managers;
using FendeVan.Shared.Infrastructure.Ninject;

namespace FendeVan.Core.Repositories.Services
{
    /// <summary>
    /// The manager of type T for the current policy product, for every current information service
    /// (the calc engine extension's service holds its own).
    /// </summary>
    public static class CurrentInformationServiceExtension
    {
        public static T GetPolicyProductManager<T>(this ICurrentInformationService currentInformationService)
        {
            return FendeVanStaticKernel.GetInstance<IPolicyProductManagerFactory>().Get<T>(currentInformationService.GetPolicyProduct());
        }
    }
}
