/*
 * ShortBus request with no parameters that asks for the calculation-tool portfolio id.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Tools.Queries
{
    public class CalcToolQuery : IAsyncRequest<CalcToolQueryResponse>
    {
    }
}
