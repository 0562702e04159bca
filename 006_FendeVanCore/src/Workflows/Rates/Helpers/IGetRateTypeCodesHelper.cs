/*
 * Declares an awaitable, parameterless fetch of rate type codes as a list of integers.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Rates.Helpers
{
    public interface IGetRateTypeCodesHelper
    {
        Task<List<int>> Get();
    }
}
