/*
 * Pairs a request for a policy's primary dividend scales with its response, which echoes the
 * policy id and carries the scales information.
 */
using FendeVan.Core.Workflows.Rates.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Rates.Queries
{
    public class PrimaryDividendScaleRatesQuery : IAsyncRequest<PrimaryDividendScaleRatesQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    public class PrimaryDividendScaleRatesQueryResponse
    {
        public int PolicyId { get; set; }
        public PrimaryDividendScalesInformation PrimaryDividendScalesInformation { get; set; }
    }
}
