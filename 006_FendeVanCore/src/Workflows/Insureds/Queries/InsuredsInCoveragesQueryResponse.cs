/*
 * Response for the coverage-based insured list, with the same shape as the insureds response.
 */
namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class InsuredsInCoveragesQueryResponse : InsuredsQueryResponse
    {
    }
}
