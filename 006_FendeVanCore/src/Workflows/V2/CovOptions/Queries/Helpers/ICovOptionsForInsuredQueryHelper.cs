using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.V2.CovOptions.Common;

namespace FendeVan.Core.Workflows.V2.CovOptions.Queries.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with get cov options
    /// </summary>
    public interface ICovOptionsForInsuredQueryHelper
    {
        /// <summary>
        /// Gets a list of cov option information
        /// </summary>
        Task<List<CovOptionInformation>> Get(int insuredId, CoverageProductCode? coverageProductCode = null,
            IFendeVanDbContext dbContext = null);
    }
}
