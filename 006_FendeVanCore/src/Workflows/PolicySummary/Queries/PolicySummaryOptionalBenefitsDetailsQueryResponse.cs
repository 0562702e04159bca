/*
 * A QueryResponse that carries the list of per-benefit details information that the handler gets
 * from the optional benefits query helper.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.PolicySummary.Queries.Helpers;
using FendeVan.Core.Workflows.Policies.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class PolicySummaryOptionalBenefitsDetailsQueryResponse : QueryResponse
    {
        public List<Information.PolicySummaryOptionalBenefitDetailsInformation> OptionalBenefits { get; set; }
    }
}
