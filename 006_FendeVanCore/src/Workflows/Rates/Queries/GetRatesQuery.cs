/*
 * Requests a policy's rates, optionally limited to one interest-rate type.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Rates.Queries
{
    public class GetRatesQuery : IAsyncRequest<GetRatesQueryResponse>
    {
        public int PolicyId { get; set; }
        public InterestRateType? RateType { get; set; }
    }
}
