/*
 * Returns a new empty list for any input, so filtering CovOption products against coverages yields
 * nothing. The async method wraps the synchronous result in a completed task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    public class FilterOptionalBenefitsByClientHelper : IFilterOptionalBenefitsByClientHelper
    {
        public async Task<List<CovOptionProduct>> FilterOptionalBenefitsByClientAsync(List<CovOptionProduct> covOptionsToFilter, List<Coverage> coverages) 
            => FilterOptionalBenefitsByClient(covOptionsToFilter, coverages);

        public List<CovOptionProduct> FilterOptionalBenefitsByClient(List<CovOptionProduct> covOptionsToFilter, List<Coverage> coverages)
            => new List<CovOptionProduct>();
    }
}
