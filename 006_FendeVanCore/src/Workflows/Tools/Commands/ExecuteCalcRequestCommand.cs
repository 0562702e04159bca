/*
 * Request that runs a single calculation request through the request bus.
 */
using FendeVan.Core.Workflows.Tools.Commands.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Tools.Commands
{
    public class ExecuteCalcRequestCommand : CalcRequestInformation, IAsyncRequest<ExecuteCalcRequestCommandResponse>
    {}
}
