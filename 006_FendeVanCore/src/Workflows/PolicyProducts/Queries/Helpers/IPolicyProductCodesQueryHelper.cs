/*
 * Declares a lookup that returns product codes for a jurisdiction code and a product version code,
 * in both awaitable and blocking forms.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.PolicyProducts.Queries.Helpers
{
    public interface IPolicyProductCodesQueryHelper
    {
        Task<IEnumerable<string>> GetPolicyProductCodesAsync(string jurisdictionCode, string productVersionCode);

        IEnumerable<string> GetPolicyProductCodes(string jurisdictionCode, string productVersionCode);
    }
}
