/*
 * Processes one illustration request asynchronously; both request and response types come from the
 * tools commands common namespace.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using FendeVan.Core.Workflows.Tools.Commands.Common;

namespace FendeVan.Core.Workflows.Tools.Commands.Helpers
{
    public interface IProcessIllustrationHelper
    {
        Task<ProcessIllustrationResponse> ProcessRequest(ProcessIllustrationRequest processIllustrationRequest);
    }
}
