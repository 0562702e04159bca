/*
 * Asynchronously adjusts a policy's entities after calculation, taking an optional connection id,
 * and reports the outcome as information.
 */
using FendeVan.Core.Workflows.Validation.Helpers.Information;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Validation.Helpers
{
    public interface IAdjustEntityPostCalcHelper
    {
        Task<AdjustEntityPostCalcInformation> AdjustEntity(int policyId, string connectionId = null);
    }
}
