using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Common;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    /// <summary>
    /// Provides all the logic required to create a Policy entity object in memory.
    /// </summary>
    public interface ICreatePolicyHelper
    {
        /// <summary>
        /// Creates an <see cref="Policy"/> entity object based on the one defined in the portfolio (defaults).
        /// </summary>
        /// <returns></returns>
        Task<Policy> Create(CreatePolicyInformation createPolicyInformation, IFendeVanDbContext dbContext);
    }
}
