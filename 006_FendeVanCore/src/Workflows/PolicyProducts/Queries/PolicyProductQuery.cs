/*
 * Holds the fields that identify a policy product, a mediator request for a single policy product,
 * list extensions that narrow policy products by version and jurisdiction, and the request's
 * handler. FindBy always filters by version and then by jurisdiction. The single-result overload
 * first requires a product code match and returns the first survivor or null. The handler resolves
 * a policy product helper from the kernel and asks it by product code and jurisdiction.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Repositories;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using ShortBus;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.PolicyProducts.Queries
{
    /// <summary>
    /// Shared base for requests that identify a policy product by product code, jurisdiction and
    /// version. Other queries inherit these three properties.
    /// </summary>
    public class PolicyProductInfo
    {
        public string PolicyProductCode { get; set; }
        public string JurisdictionCode { get; set; }
        public string ProductVersionCode { get; set; }
    }

    public class PolicyProductQuery : PolicyProductInfo, IAsyncRequest<PolicyProduct>, IRequest<PolicyProduct>
    {
    }

    public static class PolicyProductQueryExtension
    {
        public static PolicyProduct FindBy(this IEnumerable<PolicyProduct> list, string productCode, string productVersionCode, string jurisdictionCode)
        {
            // The product code uses == and so is case-sensitive, unlike the case-insensitive
            // version code filter. The result is null when nothing survives all three filters.
            return list.Where(p => p.ProductCode == productCode)
                .FilterByProductVersionCode(productVersionCode)
                .FilterByJurisdictionCode(jurisdictionCode)
                .FirstOrDefault();
        }

        public static IEnumerable<PolicyProduct> FindBy(this IEnumerable<PolicyProduct> list, string productVersionCode, string jurisdictionCode)
        {
            return list.FilterByProductVersionCode(productVersionCode)
                .FilterByJurisdictionCode(jurisdictionCode);
        }

        private static IEnumerable<PolicyProduct> FilterByProductVersionCode(this IEnumerable<PolicyProduct> list, string productVersionCode)
        {
            // A blank version code selects only unversioned products. For example, "" keeps
            // products whose ProductVersionCode is null, empty or whitespace, while "v2" keeps a
            // product with "V2" and drops unversioned ones.
            if (string.IsNullOrWhiteSpace(productVersionCode))
            {
                return list.Where(p => string.IsNullOrWhiteSpace(p.ProductVersionCode));
            }
            
            return list.Where(p => !string.IsNullOrWhiteSpace(p.ProductVersionCode) &&
                                   p.ProductVersionCode.Equals(productVersionCode, System.StringComparison.InvariantCultureIgnoreCase));
        }

        private static IEnumerable<PolicyProduct> FilterByJurisdictionCode(this IEnumerable<PolicyProduct> list, string jurisdictionCode)
        {
            // A product with an empty approval list counts as approved everywhere. Otherwise one
            // approval's Jurisdiction.Value must equal the code exactly and case-sensitively. A
            // null code therefore matches only approvals whose value is null.
            return list.Where(p => !p.JurisdictionApprovalList.Any() ||
                                   p.JurisdictionApprovalList.Exists(j => j.Jurisdiction.Value == jurisdictionCode));
        }
    }

    [Bind]
    public class PolicyProductQueryHandler : IAsyncRequestHandler<PolicyProductQuery, PolicyProduct>, IRequestHandler<PolicyProductQuery, PolicyProduct>
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public PolicyProductQueryHandler(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public async Task<PolicyProduct> HandleAsync(PolicyProductQuery query)
        {
            // Nothing is awaited, so the helper runs synchronously and the method returns an
            // already completed task.
            return  _fendeVanKernel.Get<IPolicyProductHelper>().GetPolicyProduct(query.PolicyProductCode, query.JurisdictionCode);
        }

        [Logging]
        public PolicyProduct Handle(PolicyProductQuery query)
        {
            return _fendeVanKernel.Get<IPolicyProductHelper>().GetPolicyProduct(query.PolicyProductCode, query.JurisdictionCode);
        }
    }
}
