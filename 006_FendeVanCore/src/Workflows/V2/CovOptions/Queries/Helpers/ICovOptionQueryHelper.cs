using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.V2.CovOptions.Common;

namespace FendeVan.Core.Workflows.V2.CovOptions.Queries.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with get cov option
    /// </summary>
    public interface ICovOptionQueryHelper
    {
        /// <summary>
        /// Gets cov option information
        /// </summary>
        Task<CovOptionInformation> Get(int coverageId,
            IFendeVanDbContext dbContext = null);
    }
}
