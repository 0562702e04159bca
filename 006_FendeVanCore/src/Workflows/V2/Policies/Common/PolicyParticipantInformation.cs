/*
 * Carries one insured's id and names, plus the benefit entries built for them; the handler
 * composes FullName from the first and last names.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.V2.Policies.Common
{
    public class PolicyParticipantInformation
    {
        public int InsuredId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        public IList<PolicyOptionBenefitInformation> CovOptionInformations { get; set; }
    }
}
