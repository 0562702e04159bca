/*
 * Result of a cov option query: the policy-wide applicable options after filtering, the insureds
 * eligible for cov options, one entry per candidate product, and owner waiver details. The option
 * lists stay null without current information.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.CovOptions.Common;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class CovOptionsQueryResponse : QueryResponse
    {
        public List<CovOptionProduct> ApplicableCovOptions { get; set; }
        public List<InsuredInformation> Insureds { get; set; }
        public List<CovOptionsInfo> CovOptions { get; set; }
        public OwnerWaiverInformation OwnerWaiverInformation { get; set; }
    }
}
