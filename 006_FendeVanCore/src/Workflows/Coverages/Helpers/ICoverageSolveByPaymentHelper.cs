using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Common;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// CoverageSolveByPaymentHelper interface
    /// </summary>
    public interface ICoverageSolveByPaymentHelper
    {
        /// <summary>
        /// Toggle the solve by payment flag
        /// </summary>
        /// <param name="coverageSolveByPaymentInformation"></param>
        /// <param name="fendeVanDbContext"></param>
        /// <returns></returns>
        Task<bool> ToggleAsync(CoverageSolveByPaymentInformation coverageSolveByPaymentInformation, IFendeVanDbContext? fendeVanDbContext = null);

        /// <summary>
        /// Toggle the solve by payment flag synchronously
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="fendeVanDbContext"></param>
        /// <returns></returns>
        bool Toggle(int coverageId, IFendeVanDbContext? fendeVanDbContext = null);
    }
}
