using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;


namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts
{
    /// <summary>
    /// Interface for the CovOption Coverage Filter
    /// </summary>
    public interface ICovOptionCoverageFilter
    {
        /// <summary>
        /// This method checks if a Coverage is applicable to the coverage product related to an Optional Benefit (CovOption Product)
        /// </summary>
        /// <param name="covOptionProduct"></param>
        /// <param name="coverage"></param>
        /// <returns></returns>
        bool IsCovOptionApplicable(CovOptionProduct covOptionProduct, Coverage coverage);

    }
}
