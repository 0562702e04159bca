/*
 * Result of the lookup by unique identifier: the policy id, the matched benefit or null, and the
 * participants; it is passed to an optional extended-properties mapper last.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.V2.Common;
using FendeVan.Core.Workflows.V2.Policies.Common;

namespace FendeVan.Core.Workflows.V2.Policies.Queries.CovOptions
{
    public class CovOptionsFromUniqueIdentifierForPolicyQueryResponse : ExtendedProperties
    {
        public int PolicyId { get; set; }
        public PolicyOptionBenefitInformation OptionalBenefit { get; set; }
        public IList<PolicyParticipantInformation> Participants { get; set; }
    }
}
