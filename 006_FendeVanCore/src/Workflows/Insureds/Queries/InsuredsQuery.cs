/*
 * Returns the insureds of a policy, filtered by the owner-waiver and additional-insured flags. On
 * each call the handler resolves the insureds query helper from the kernel and wraps the list it
 * returns in a response.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Insureds.Queries.Helpers;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class InsuredsQuery : IAsyncRequest<InsuredsQueryResponse>
    {
        public int PolicyId { get; set; }
        /// <summary>
        /// When true, only owner insureds are returned, and IncludeAdditionalInsured has no effect.
        /// </summary>
        public bool IsOwnerWaiver { get; set; }
        /// <summary>
        /// When false, insureds of the additional type are left out.
        /// </summary>
        public bool IncludeAdditionalInsured { get; set; }
    }

    [Bind]
    public class InsuredsQueryHandler : IAsyncRequestHandler<InsuredsQuery, InsuredsQueryResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public InsuredsQueryHandler(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<InsuredsQueryResponse> HandleAsync(InsuredsQuery query)
        {
            // No context is passed here, so the helper gets its own context from the factory.
            var insureds = await _fendeVanKernel.Get<IInsuredsQueryHelper>().Get(query);
            var response = new InsuredsQueryResponse
            {
                Insureds = insureds
            };

            return response;
        }
    }
}
