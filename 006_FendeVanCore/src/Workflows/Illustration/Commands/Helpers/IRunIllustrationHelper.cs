using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Common.Responses;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Illustration.Commands.Helpers
{
    /// <summary>
    /// Run illustration helper
    /// </summary>
    public interface IRunIllustrationHelper
    {
        /// <summary>
        /// Run illustration asynchronously
        /// </summary>
        /// <param name="runIllustrationInformation"></param>
        /// <returns></returns>
        Task<CommandResponse?> RunAsync(RunIllustrationInformation runIllustrationInformation);
    }
}
