/*
 * Request carrying the id of one dividend option to look up.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.DividendOptions.Commands
{
    public class DividendOptionQuery : IAsyncRequest<DividendOptionQueryResponse>
    {
        public int DividendOptionId { get; set; }
    }
}
