/*
 * Finds the underwriting class product in a coverage or coverage option product whose tobacco
 * premium basis and underwriting class codes match the given numbers. Both lookups take the first
 * match in list order, and only the option lookup falls back to a codeless entry.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers
{
    [Bind]
    public class UnderwritingClassProductHelper : IUnderwritingClassProductHelper
    {
        public async Task<UnderwritingClassProduct> GetUnderwritingClassProduct(CoverageProduct coverageProduct, int tobaccoPremiumBasisType, int underwritingClassType)
        {
            // Codes are compared as text, so type 3 matches a tc of "3"; with no match the result
            // is null.
            return coverageProduct.UnderwritingClassProductList.FirstOrDefault(uwcp => uwcp.TobaccoPremiumBasis.Attributes.tc == tobaccoPremiumBasisType.ToString() && uwcp.UnderwritingClass.Attributes.tc == underwritingClassType.ToString());
        }

        public async Task<UnderwritingClassProduct> GetUnderwritingClassProduct(CovOptionProduct covOptionProduct, int tobaccoPremiumBasisType, int underwritingClassType)
        {
            var underwritingClassProduct = covOptionProduct.UnderwritingClassProductList.FirstOrDefault(uwcp => uwcp.TobaccoPremiumBasis.Attributes.tc == tobaccoPremiumBasisType.ToString() && uwcp.UnderwritingClass.Attributes.tc == underwritingClassType.ToString());

            if (underwritingClassProduct == null)
            {
                // Reached only without an exact pair: an entry with both codes null is taken
                // instead, else null is returned.
                underwritingClassProduct = covOptionProduct.UnderwritingClassProductList.FirstOrDefault(uwcp => uwcp.TobaccoPremiumBasis.Attributes.tc == null && uwcp.UnderwritingClass.Attributes.tc == null);
            }
            return underwritingClassProduct;
        }
    }
}
