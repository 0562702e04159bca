/*
 * Filters cov option products given the current insured and all insureds, in async and sync forms
 * with the same parameters, returning the products that remain.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    public interface IFilterOptionalBenefitsWithInsuredsHelper
    {
        Task<List<CovOptionProduct>> FilterOptionalBenefitsWithInsuredsAsync(List<CovOptionProduct> covOptionsToFilter, Insured currentInsured, IEnumerable<Insured> insureds);

        List<CovOptionProduct> FilterOptionalBenefitsWithInsureds(List<CovOptionProduct> covOptionsToFilter, Insured currentInsured, IEnumerable<Insured> insureds);
    }
}
