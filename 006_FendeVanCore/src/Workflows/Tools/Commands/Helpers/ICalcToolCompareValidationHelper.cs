/*
 * Asynchronously validates a list of calc requests for comparison, given per-column precisions in
 * a string-keyed dictionary and one overall compare precision.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Tools.Commands.Common;

namespace FendeVan.Core.Workflows.Tools.Commands.Helpers
{
    public interface ICalcToolCompareValidationHelper
    {
        Task<CompareValidationInformation> ValidateAsync(List<CalcRequestInformation> calcRequestInformations, Dictionary<string,decimal> columnPrecision,decimal comparePrecision);
    }
}
