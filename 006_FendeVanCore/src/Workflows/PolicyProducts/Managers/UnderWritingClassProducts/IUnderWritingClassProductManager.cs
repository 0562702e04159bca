using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.UnderWritingClassProducts
{
    /// <summary>
    /// Lists the underwriting class products available to a policy coverage.
    /// </summary>
    public interface IUnderWritingClassProductManager
    {
        /// <summary>
        /// Returns IQueryable, so the query runs only when the caller enumerates it and any further
        /// filters the caller adds become part of it.
        /// </summary>
        IQueryable<UnderwritingClassProduct>
            RetrieveAvailableUnderWritingClassProductForCoverageProduct(int coverageId);

        /// <summary>
        /// Returns a Task of IQueryable, so awaiting it yields the query but does not run it; it
        /// still runs on enumeration.
        /// </summary>
        Task<IQueryable<UnderwritingClassProduct>>
            RetrieveAvailableUnderWritingClassProductForCoverageProductAsync(
                int coverageId);


        /// <summary>
        ///  Retrieve a list of the underwriting classes available to the policy coverage.
        /// </summary>
        /// <param name="coverageEntity">The <see cref="Coverage"/> Entity.</param>
        /// <returns>List of underwriting class products.</returns>
        IQueryable<UnderwritingClassProduct>
            RetrieveAvailableUnderWritingClassProductForCoverageProduct(Coverage coverageEntity);
    }
}
