/*
 * Carries the first and last name of an insured's participant.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class InsuredFullNameQueryResponse : QueryResponse
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
