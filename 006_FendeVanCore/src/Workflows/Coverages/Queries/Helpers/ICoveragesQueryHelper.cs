using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Common;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Queries.Helpers
{
    /// <summary>
    /// CoveragesQueryHelper interface
    /// </summary>
    public interface ICoveragesQueryHelper
    {
        /// <summary>
        /// Map coverage query info list
        /// </summary>
        /// <param name="coveragesQuery"></param>
        /// <param name="dbContext"></param>
        /// <param name="policyId"></param>
        /// <returns></returns>
        Task<List<CoverageQueryInformation>?> MapCoverageQueryInfoList(
            CoveragesQueryContainer? coveragesQuery,
            IFendeVanDbContext dbContext,
            int policyId);
    }
}
