/*
 * Returns the policy products that match a jurisdiction and product version and that are also
 * among the products available for a module, optionally narrowed to an agent. The handler first
 * awaits the shared products helper's list of available products. It then filters the repository's
 * products with FindBy, inner-joins them to that list on product code equal to product GUID, and
 * materialises the matches into the response.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Repositories;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.PolicyProducts.Queries
{
    public class PolicyProductsQuery : IAsyncRequest<PolicyProductsQueryResponse>
    {
        public int? AgentId { get; set; }
        public string JurisdictionCode { get; set; }
        public string ProductVersionCode { get; set; }
        public int? Age { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public int? ProductPermissionMode { get; set; }
        public string ModuleCode { get; set; }
        /// <summary>
        /// Passed to the products helper together with ModuleCode and AgentId to decide which
        /// products count as available.
        /// </summary>
        public bool FilterForProductSelector { get; set; }
    }

    [Bind]
    public class PolicyProductsQueryHandler : IAsyncRequestHandler<PolicyProductsQuery, PolicyProductsQueryResponse>
    {
        private readonly IPolicyProductsRepository _policyProductsRepository;
        private readonly Shared.Workflows.Products.Queries.Helpers.IProductsQueryHelper _productsQueryHelper;

        public PolicyProductsQueryHandler(IPolicyProductsRepository policyProductsRepository, Shared.Workflows.Products.Queries.Helpers.IProductsQueryHelper productsQueryHelper)
        {
            _policyProductsRepository = policyProductsRepository;
            _productsQueryHelper = productsQueryHelper;
        }

        public async Task<PolicyProductsQueryResponse> HandleAsync(PolicyProductsQuery query)
        {
            var availableProductsByPriority = await _productsQueryHelper.GetAllAvailableProductsByPriority(query.ModuleCode, query.FilterForProductSelector, query.AgentId);
            // Join is an inner join using default, case-sensitive string equality, and the output
            // follows the repository's product order. For example, if a GUID appears twice in the
            // available list, its product is emitted twice. A product with no matching GUID is
            // dropped.
            var policyProducts = _policyProductsRepository.PolicyProducts.FindBy(query.ProductVersionCode, query.JurisdictionCode)
                .Join(availableProductsByPriority,
                        x => x.ProductCode,
                        y => y.ProductGuid,
                        (x, y) => x)
                .ToList();
            // ToList has already run the join at this point, so the response carries a fixed list
            // rather than a deferred query.
            return new PolicyProductsQueryResponse()
            {
                PolicyProducts = policyProducts
            };
        }
    }

    public class PolicyProductsQueryResponse : QueryResponse
    {
        /// <summary>
        /// Products that passed both the version and jurisdiction filter and the availability join,
        /// in repository order.
        /// </summary>
        public System.Collections.Generic.IList<PolicyProduct> PolicyProducts { get; set; }
        public System.Collections.Generic.List<string> EnabledPolicyProducts { get; set; }
    }
}
