namespace FendeVan.Core.Models.Constants
{
    public enum CoverageType
    {
        /// <summary>
        /// This matches the ACORD object types CoverageProduct and CovOptionProduct.
        /// </summary>
        NonApplicable = 0,
        Coverage = 1,
        CovOption = 2,
        // Name the Quanedor validators give the insurance coverages (not their options).
        Insurance = Coverage
    }
}
