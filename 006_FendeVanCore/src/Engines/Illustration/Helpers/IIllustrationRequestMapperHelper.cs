/*
 * Maps enum codes to request values: a coverage product code becomes an optional benefit label
 * string, and a policy product group code becomes an int.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Constants;
using CoverageProductCode = FendeVan.Core.Models.Constants.CoverageProductCode;
using PolicyProductGroupCode = FendeVan.Core.Models.Constants.PolicyProductGroupCode;

namespace FendeVan.Core.Engines.Illustration.Helpers
{
    public interface IIllustrationRequestMapperHelper
    {
        /// <summary>
        /// Language is nullable, so callers may pass null here.
        /// </summary>
        string GetOptionalBenefitLabelFromCoverageProductCode(CoverageProductCode coverageProductCode, Language? language);
        int GetPolicyProductGroupCode(PolicyProductGroupCode policyProductGroupCode);
    }
}
