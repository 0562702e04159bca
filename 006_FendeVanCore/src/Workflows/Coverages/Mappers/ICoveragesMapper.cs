#nullable enable

using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Coverages.Common;

namespace FendeVan.Core.Workflows.Coverages.Mappers
{
    /// <summary>
    /// CoveragesMapper interface
    /// </summary>
    public interface ICoveragesMapper
    {
        /// <summary>
        /// Map coverage information to coverage query information
        /// </summary>
        /// <param name="coverageInformation"></param>
        /// <returns></returns>
        CoverageQueryInformation? MapToCoverageQueryInformation(CoverageInformation coverageInformation);

        /// <summary>
        /// Map coverage entity to coverage information
        /// </summary>
        /// <param name="coverageEntity"></param>
        /// <returns></returns>
        CoverageInformation? MapToCoverageInformation(Coverage coverageEntity);
    }
}
