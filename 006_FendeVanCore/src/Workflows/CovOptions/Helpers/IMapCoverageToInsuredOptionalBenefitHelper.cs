using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CovOptions.Queries;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    /// <summary>
    /// Map Coverage to insured optional benefits helper interface
    /// </summary>
    public interface IMapCoverageToInsuredOptionalBenefitHelper
    {
        /// <summary>
        /// Map
        /// </summary>
        /// <param name="coverage"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<InsuredOptionalBenefit> Map(Coverage coverage, IFendeVanDbContext? dbContext = null);
    }
}
