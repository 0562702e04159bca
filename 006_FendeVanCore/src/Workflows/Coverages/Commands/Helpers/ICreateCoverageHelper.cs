using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Common;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    /// <summary>
    /// Create coverage helper interface
    /// </summary>
    public interface ICreateCoverageHelper
    {
        /// <summary>
        /// Given the <paramref name="policy"/>, <paramref name="dbContext"/>
        /// and <paramref name="coverageInformation"/> will create 
        /// a new coverage.
        /// </summary>
        /// <param name="policy"></param>
        /// <param name="dbContext"></param>
        /// <param name="coverageInformation"></param>
        /// <returns></returns>
        Task<Coverage> Create(Policy policy, IFendeVanDbContext dbContext, CoverageInformation coverageInformation);
    }
}
