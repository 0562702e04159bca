/*
 * Answer to the optional benefits query: applicable cov options, the policy's insureds,
 * per-benefit details, and the policy id. The handler fills the policy id from the request after
 * mapping.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class OptionalBenefitsQueryResponse : CommandResponse
    {
        public List<CovOptionProduct> ApplicableOptionalBenefits { get; set; }
        public List<InsuredInformation> Insureds { get; set; }
        public List<OptionalBenefitsInformation> OptionalBenefits { get; set; }
        public int PolicyId { get; set; }
    }
}
