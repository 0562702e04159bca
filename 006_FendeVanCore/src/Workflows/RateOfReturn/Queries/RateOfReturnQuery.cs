/*
 * Request carrying the id of the policy whose rates of return are wanted.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.RateOfReturn.Queries
{
    public class RateOfReturnQuery : IAsyncRequest<RateOfReturnQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
