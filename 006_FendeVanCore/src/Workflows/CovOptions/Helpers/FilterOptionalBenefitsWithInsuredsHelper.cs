/*
 * Returns a new empty list for any input, whatever products, current insured or other insureds are
 * passed. The async method runs the synchronous one and wraps its result in a completed task, so
 * both give the same empty list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    [Bind]
    public class FilterOptionalBenefitsWithInsuredsHelper : IFilterOptionalBenefitsWithInsuredsHelper
    {
        public async Task<List<CovOptionProduct>> FilterOptionalBenefitsWithInsuredsAsync(List<CovOptionProduct> covOptionsToFilter, Insured currentInsured, IEnumerable<Insured> insureds)
            => FilterOptionalBenefitsWithInsureds(covOptionsToFilter, currentInsured, insureds);

        public List<CovOptionProduct> FilterOptionalBenefitsWithInsureds(List<CovOptionProduct> covOptionsToFilter, Insured currentInsured, IEnumerable<Insured> insureds)
            => new List<CovOptionProduct>();
    }
}
