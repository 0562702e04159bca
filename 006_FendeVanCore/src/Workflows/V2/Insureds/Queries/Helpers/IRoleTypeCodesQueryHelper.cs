using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.V2.Insureds.Queries.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with get insured role type codes
    /// </summary>
    public interface IRoleTypeCodesQueryHelper
    {
        /// <summary>
        /// Gets a list of insured role type codes
        /// </summary>
        Task<List<RoleCodeType>> Get(int insuredId, IFendeVanDbContext dbContext = null);
    }
}
