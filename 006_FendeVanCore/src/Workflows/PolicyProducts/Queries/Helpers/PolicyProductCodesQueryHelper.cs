/*
 * Lists the product codes of policy products that match a jurisdiction and a product version and
 * that the signed-in user is permitted to use. Both methods ask the mediator for the permissions
 * of the user named in the current HTTP context. They then filter the repository's policy products
 * with FindBy and keep those whose product code appears among the permitted product GUIDs,
 * compared case-insensitively. The two methods differ only in how they wait for the permission
 * query.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Core.Repositories;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.ProductPermissions.Queries;
using FendeVan.Core.Workflows.ProductPermissions.Common;
using System;

namespace FendeVan.Core.Workflows.PolicyProducts.Queries.Helpers
{
    [Bind]
    public class PolicyProductCodesQueryHelper : IPolicyProductCodesQueryHelper
    {
        private readonly IPolicyProductsRepository _policyProductsRepository;
        private readonly IMediator _mediator;

        public PolicyProductCodesQueryHelper(IPolicyProductsRepository policyProductsRepository, IMediator mediator)
        {
            _policyProductsRepository = policyProductsRepository;
            _mediator = mediator;
        }

        public async Task<IEnumerable<string>> GetPolicyProductCodesAsync(string jurisdictionCode, string productVersionCode)
        {
            // Reads HttpContext.Current, so this needs a live HTTP request with an authenticated
            // user. The user name is captured before the await.
            var productPermissionQuery = await _mediator.RequestAsync(new ProductPermissionFromUserNameQuery { UserName = HttpContext.Current.User.Identity.Name });
            // FindBy takes the version code first and the jurisdiction second, the reverse of this
            // method's parameters. The returned sequence is deferred: the filter runs when the
            // caller enumerates it, and it re-projects the permission list for each candidate
            // product.
            return _policyProductsRepository.PolicyProducts.FindBy(productVersionCode, jurisdictionCode)
                     .Where(polp => productPermissionQuery.Data.ProductPermissions.Select(pp => pp.ProductGuid).Contains(polp.ProductCode, StringComparer.InvariantCultureIgnoreCase))
                     .Select(p => p.ProductCode);
        }

        public IEnumerable<string> GetPolicyProductCodes(string jurisdictionCode, string productVersionCode)
        {
            // Blocks on the asynchronous request via Result, so a failing permission query
            // surfaces as an AggregateException rather than the original exception.
            var productPermissionQuery = _mediator.RequestAsync(new ProductPermissionFromUserNameQuery { UserName = HttpContext.Current.User.Identity.Name }).Result;
            return _policyProductsRepository.PolicyProducts.FindBy(productVersionCode, jurisdictionCode)
                .Where(polp => productPermissionQuery.Data.ProductPermissions.Select(pp => pp.ProductGuid).Contains(polp.ProductCode, StringComparer.InvariantCultureIgnoreCase))
                .Select(p => p.ProductCode);
        }
    }
}
