using FendeVan.Core.Models.DatabaseContexts;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    /// <summary>
    /// Provides all the logic required to manage Policy names.
    /// </summary>
    public interface IPolicyNameHelper
    {
        /// <summary>
        /// Gets the default Policy Name for a given Portfolio.
        /// </summary>
        /// <param name="portfolioId">Indicates the Portfolio Id.</param>
        /// <param name="dbcontext">Indicates the DbContext.</param>
        /// <returns></returns>
        Task<string> GetDefaultName(int portfolioId, IFendeVanDbContext dbcontext = null);
    }
}
