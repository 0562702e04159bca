/*
 * Result type for a single calculation command, with the same shape as
 * ProcessIllustrationResponse.
 */
using FendeVan.Core.Workflows.Tools.Commands.Common;

namespace FendeVan.Core.Workflows.Tools.Commands
{
    public class ExecuteCalcRequestCommandResponse : ProcessIllustrationResponse
    {
        public ExecuteCalcRequestCommandResponse()
        {
        }
    }
}
