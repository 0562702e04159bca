/*
 * ShortBus request for a wealth policy's rates of return, by policy id.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.RateOfReturn.Queries.Wealth
{
    public class RateOfReturnQuery : IAsyncRequest<RateOfReturnQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
