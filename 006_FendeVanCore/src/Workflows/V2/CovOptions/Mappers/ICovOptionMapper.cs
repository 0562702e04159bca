using FendeVan.Core.Models;
using FendeVan.Core.Workflows.V2.CovOptions.Common;

namespace FendeVan.Core.Workflows.V2.CovOptions.Mappers
{
    /// <summary>
    /// Defines a set of methods that maps cov option
    /// </summary>
    public interface ICovOptionMapper
    {
        /// <summary>
        /// Maps cov option information
        /// </summary>
        CovOptionInformation MapToCovOptionInformation(Coverage coverageEntity);
    }
}
