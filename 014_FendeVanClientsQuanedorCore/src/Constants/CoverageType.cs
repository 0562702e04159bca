/*
 * Gives the client's names to five coverage kinds, each an integer from 1 to 5 cast to the core
 * CoverageType enum, so comparisons use the shared enum values.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Core.Constants
{
    /// <summary>
    /// Inside this namespace the class name hides the imported enum, so each constant uses the
    /// enum's full name.
    /// </summary>
    public class CoverageType
    {
        public const FendeVan.Core.Models.Constants.CoverageType Coverage = (FendeVan.Core.Models.Constants.CoverageType)1;
        public const FendeVan.Core.Models.Constants.CoverageType CovOption = (FendeVan.Core.Models.Constants.CoverageType)2;
        public const FendeVan.Core.Models.Constants.CoverageType ChildCovOption = (FendeVan.Core.Models.Constants.CoverageType)3;
        public const FendeVan.Core.Models.Constants.CoverageType Option = (FendeVan.Core.Models.Constants.CoverageType)4;
        public const FendeVan.Core.Models.Constants.CoverageType SousOption = (FendeVan.Core.Models.Constants.CoverageType)5;
    }
}
