using ShortBus;

namespace FendeVan.Core.Workflows.InterestRates.Queries
{
    /// <summary>
    /// InterestRates query message
    /// </summary>
    /// <seealso cref="IAsyncRequest{InterestRatesQueryResponse}" />
    public class InterestRatesQuery:IAsyncRequest<InterestRatesQueryResponse>
    {
    }
}
