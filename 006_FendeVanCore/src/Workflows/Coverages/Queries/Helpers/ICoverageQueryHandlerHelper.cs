using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Common;
using System.Threading.Tasks;
using FendeVan.Core.Models;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Queries.Helpers
{
    /// <summary>
    /// CoverageQueryHandlerHelper interface
    /// </summary>
    public interface ICoverageQueryHandlerHelper
    {
        /// <summary>
        /// Get
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="inputDbContext"></param>
        /// <param name="populateCoverageAmount"></param>
        /// <returns></returns>
        Task<CoverageInformation?> Get(
            int coverageId,
            IFendeVanDbContext? inputDbContext = null,
            bool populateCoverageAmount = false);
	}
}
