/*
 * Finds the cov option products that apply to a request, either as one list or grouped by insured,
 * and tests for an insured whether one optional benefit, named by its unique identifier, applies.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CovOptions.Helpers.Information;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    public interface IGetApplicableOptionalBenefitsHelper
    {
        Task<List<CovOptionProduct>> GetAsync(GetApplicableOptionalBenefitsInformation getApplicableOptionalBenefitsInformation);

        /// <summary>
        /// The dictionary is keyed by Insured objects, so lookups match by the Insured type's
        /// equality, which is reference equality unless that type overrides it.
        /// </summary>
        Task<Dictionary<Insured,List<CovOptionProduct>>> GetGroupedByInsuredAsync(GetApplicableOptionalBenefitsInformation getApplicableOptionalBenefitsInformation);

        Task<bool> IsOptionBenefitApplicableAsync(Insured insuredEntity, string optionalBenefitUniqueIdentifier, CoverageProductCode? coverageProductCode);

        bool IsOptionBenefitApplicable(Insured insuredEntity, string optionalBenefitUniqueIdentifier, CoverageProductCode? coverageProductCode);
    }
}
