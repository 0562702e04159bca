/*
 * Supplies product lists from a caching helper, filtered by module code, product-selector
 * availability and desktop mode. GetAllAvailableProductsByPriority resolves either the given agent
 * or the current one and applies the same filters. It then drops products the agent holds no
 * permission for and keeps one product per guid, the one with the lowest priority.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Agents.Queries;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using FendeVan.Core.Workflows.Common.Exceptions;
using FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers;
using FendeVan.Shared.Workflows.Products.Common;
using FendeVan.Shared.Workflows.Products.Queries.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers
{
    [Bind]
    public class ProductsQueryHelper : IProductsQueryHelper
    {
        private readonly IAgentQueryHelper _agentQueryHelper;
        private readonly IProductsCachingHelper _productsCachingHelper;
        private readonly ICurrentInformationService _currentInformationService;

        public ProductsQueryHelper(IAgentQueryHelper agentQueryHelper, IProductsCachingHelper productsCachingHelper, ICurrentInformationService currentInformationService)
        {
            _agentQueryHelper = agentQueryHelper;
            _productsCachingHelper = productsCachingHelper;
            _currentInformationService = currentInformationService;
        }

        public async Task<List<ProductInformation>> GetAllAvailableProducts(string moduleCode = null, bool filterForProductSelector = false)
        {
            var products = await _productsCachingHelper.GetProductInformations();
            if (products == null)
            {
                throw new QueryException("Error reading IProductsQueryHelper.GetProductInformations()");
            }

            // Each filter narrows the previous result. Every condition is checked against any
            // module on its own, so one module can match the code while a different module is the
            // one available in the selector.
            if (!string.IsNullOrWhiteSpace(moduleCode))
            {
                products = products.Where(x => x.ProductModuleInformations.Any(y => y.Code == moduleCode)).ToList();
            }

            if (filterForProductSelector)
            {
                products = products.Where(x => x.ProductModuleInformations.Any(y => y.AvailableInProductSelector)).ToList();
            }

            // Desktop filtering applies only when the flag is exactly true.
            if (_currentInformationService.IsDesktopMode == true)
            {
                products = products.Where(x => x.ProductModuleInformations.Any(y => y.AvailableInDesktop)).ToList();
            }

            return products;
        }

        public async Task<List<ProductInformation>> GetAllAvailableProductsByPriority(string moduleCode = null, bool filterForProductSelector = false, int? agentId = null)
        {
            AgentInformation agentInformation;
            // A supplied agentId takes precedence over the current agent.
            if (agentId != null)
            {
                agentInformation = await _agentQueryHelper.AgentFromIdAsync(agentId.Value);
            }
            else {
                agentInformation = await _currentInformationService.GetCurrentAgent();
            }



            List<int> agentPermissionIds = agentInformation.Roles.SelectMany(ri => ri.Permissions).Select(pi => pi.PermissionId).Distinct().ToList();


            // Products with no Permission, or with a permission the agent lacks, are dropped. Per
            // guid, the entry with the smallest Priority is kept, and OrderBy is stable, so ties
            // keep the earliest. For example, priorities 2 and 1 under one guid keep the 1.
            return (await GetAllAvailableProducts(moduleCode, filterForProductSelector)).Where(x => x.Permission != null && agentPermissionIds.Contains(x.Permission.PermissionId)).ToList().GroupBy(x => x.ProductGuid).Select(x => x.OrderBy(y => y.Priority).First()).ToList();
        }
    }
}
