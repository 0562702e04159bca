using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers
{
    /// <summary>
    /// Interface for the <see cref="UnderwritingClassProductHelper">UnderwritingClassProductHelper</see> implementation.
    /// </summary>
    public interface IUnderwritingClassProductHelper
    {
        /// <summary>
        /// Gets an UnderwritingClassProduct object based on the Insured related to a specific Coverage Product and desired Underwriting Class Type
        /// </summary>
        /// <param name="coverageProduct"></param>
        /// <param name="tobaccoPremiumBasisType"></param>
        /// <param name="underwritingClassType"></param>
        /// <returns></returns>
        Task<UnderwritingClassProduct> GetUnderwritingClassProduct(CoverageProduct coverageProduct, int tobaccoPremiumBasisType, int underwritingClassType);

        /// <summary>
        /// Gets an UnderwritingClassProduct object based on the Insured related to a specific CovOption Product and desired Underwriting Class Type
        /// </summary>
        /// <param name="covOptionProduct"></param>
        /// <param name="tobaccoPremiumBasisType"></param>
        /// <param name="underwritingClassType"></param>
        /// <returns></returns>
        Task<UnderwritingClassProduct> GetUnderwritingClassProduct(CovOptionProduct covOptionProduct, int tobaccoPremiumBasisType, int underwritingClassType);
    }
}
