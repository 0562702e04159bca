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

        // The IPA services' coverage levels below a guarantee and under a protection, as the client's constants
        // (FendeVan.Clients.Quanedor.Core.Constants.CoverageType) name them: a guarantee's line on a child, an
        // option of a protection, an option of an option.
        ChildCovOption = 3,
        Option = 4,
        SousOption = 5
    }
}
