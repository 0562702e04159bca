/*
 * Produces an issue type string for one underwriting class product.
 */
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Helpers
{
    public interface IUnderwritingClassProductIssueTypeHelper
    {
        string Get(UnderwritingClassProduct underwritingClassProduct);
    }
}
