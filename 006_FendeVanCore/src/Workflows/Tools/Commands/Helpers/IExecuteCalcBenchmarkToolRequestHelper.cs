/*
 * Runs one calc request for the benchmark tool and returns an illustration processing response
 * asynchronously.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Tools.Commands.Common;

namespace FendeVan.Core.Workflows.Tools.Commands.Helpers
{
    public interface IExecuteCalcBenchmarkToolRequestHelper
    {
        Task<ProcessIllustrationResponse> Execute(CalcRequestInformation calcRequestInformation);
    }
}
