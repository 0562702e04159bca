/*
 * Filters a list of cov option products against a list of coverages, returning a list of the same
 * type, in async and sync forms.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    public interface IFilterOptionalBenefitsByClientHelper
    {
        Task<List<CovOptionProduct>> FilterOptionalBenefitsByClientAsync(List<CovOptionProduct> covOptionsToFilter, List<Coverage> coverages);

        List<CovOptionProduct> FilterOptionalBenefitsByClient(List<CovOptionProduct> covOptionsToFilter, List<Coverage> coverages);
    }
}
