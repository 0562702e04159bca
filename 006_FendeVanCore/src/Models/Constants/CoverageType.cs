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

        /// <summary>
        /// The policy's base coverage, as against the additional coverages added to it.
        /// </summary>
        Base = 3,
        Additional = 4,
        // Name the Quanedor validators give the insurance coverages (not their options).
        Insurance = Coverage
    }
}
