/*
 * Builds a single compare result from a list of calc request informations, asynchronously, for the
 * calc tool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Tools.Commands.Common;

namespace FendeVan.Core.Workflows.Tools.Commands.Helpers
{
    public interface ICalcToolGetListResultHelper
    {
        Task<CalcToolCompareResult> GetCalcToolCompareResult(List<CalcRequestInformation> calcRequestInformations);
    }
}
