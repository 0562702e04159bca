/*
 * Maps a coverage product code to its matching optional-benefit coverage option.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Illustration.Helpers
{
    public interface IRequestHelper
    {
        CovOption GetOptionalBenefitFromCoverageProductCode(CoverageProductCode coverageProductCode);
    }
}
