using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.V2.CovOptions.Commands.Common;
using FendeVan.Core.Workflows.V2.CovOptions.Common;

namespace FendeVan.Core.Workflows.V2.CovOptions.Commands.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with add cov option
    /// </summary>
    public interface IAddCovOptionHelper
    {
        /// <summary>
        /// Creates a cov option
        /// </summary>
        Task<CovOptionInformation> Create(CreateCovOptionRequest createCovOptionRequest,
            IFendeVanDbContext dbContext = null);
        
        /// <summary>
        /// Creates a parent cov option
        /// </summary>
        Task<CovOptionInformation> CreateParent(CreateParentCovOptionRequest createParentCovOptionRequest,
            IFendeVanDbContext dbContext = null);
    }
}
