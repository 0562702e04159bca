using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CovOptions.Commands;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    /// <summary>
    /// Update optional benefit helper interface
    /// </summary>
    public interface IUpdateOptionalBenefitHelper
    {
        /// <summary>
        /// Handle
        /// </summary>
        /// <param name="command"></param>
        /// <param name="forceUpdate"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<UpdateOptionalBenefitCommandResponse> Update(UpdateOptionalBenefitCommand command, bool forceUpdate, IFendeVanDbContext dbContext);
    }
}
