using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Common;

#nullable enable

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    /// <summary>
    /// CreateInsuredHelper interface
    /// </summary>
    public interface ICreateInsuredHelper
    {
        /// <summary>
        /// Create an insured
        /// </summary>
        /// <param name="policy"></param>
        /// <param name="dbContext"></param>
        /// <param name="insuredInformation"></param>
        /// <returns></returns>
        Task<Insured> Create(Policy policy, IFendeVanDbContext dbContext, InsuredInformation insuredInformation);
    }
}
