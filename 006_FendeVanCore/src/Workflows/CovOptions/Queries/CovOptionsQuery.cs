/*
 * Request for a policy's cov option details, sent through the mediator to its handler. The two
 * code lists narrow which available option products get described, and the identifier goes to the
 * applicability lookup.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Interfaces;
using ShortBus;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    [System.Obsolete("Use OptionalBenefitsQuery, TermInsurancesQuery or OwnerWaiver Query instead")]
    public class CovOptionsQuery : IAsyncRequest<CovOptionsQueryResponse>
    {
        public int PolicyId { get; set; }
        public string OptionalBenefitUniqueIdentifier { get; set; }
        public List<CoverageProductCode> ExcludedAvailableProductCodes { get; set; }
        public List<CoverageProductCode> IncludedAvailableProductCodes { get; set; }
    }
}
