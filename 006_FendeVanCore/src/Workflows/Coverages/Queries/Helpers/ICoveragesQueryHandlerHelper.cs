using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Common;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using System.Collections.Generic;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Queries.Helpers
{
    /// <summary>
    /// CoveragesQueryHandlerHelper interface
    /// </summary>
    public interface ICoveragesQueryHandlerHelper
    {
        /// <summary>
        /// Get
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="inputDbContext"></param>
        /// <param name="populateCoverageAmount"></param>
        /// <returns></returns>
        Task<List<CoverageInformation>?> Get(
            int policyId, 
            IFendeVanDbContext? inputDbContext = null, 
            bool populateCoverageAmount = false);

        /// <summary>
        /// Checks if it contains any coverage based on the product code
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="productCode"></param>
        /// <param name="inputDbContext"></param>
        /// <returns></returns>
        Task<bool> ContainsCoverageBasedOnProductCode(int policyId, string productCode, IFendeVanDbContext? inputDbContext = null);
	}
}
