using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.V2.Coverages.Queries.Common;

namespace FendeVan.Core.Workflows.V2.Coverages.Queries.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with get coverage informations
    /// </summary>
    public interface ICoverageInformationQueryHelper
    {
        /// <summary>
        /// Gets a list of coverage information
        /// </summary>
        Task<IList<CoverageInformation>> GetAsync(CoverageInformationQueryRequest request);
    }
}
