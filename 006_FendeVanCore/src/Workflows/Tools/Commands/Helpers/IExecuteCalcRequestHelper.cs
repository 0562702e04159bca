/*
 * Executes a single calc request asynchronously and returns the illustration processing response,
 * with the benchmark helper's signature.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Tools.Commands.Common;

namespace FendeVan.Core.Workflows.Tools.Commands.Helpers
{
    public interface IExecuteCalcRequestHelper
    {
        Task<ProcessIllustrationResponse> Execute(CalcRequestInformation calcRequestInformation);
    }
}
