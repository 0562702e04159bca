using FendeVan.Core.Models.DatabaseContexts;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Illustration.Common;

#nullable enable

using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Illustration.Queries.Helpers
{
    /// <summary>
    /// GetIllustrationResponseHelper interface
    /// </summary>
    public interface IGetIllustrationResponseHelper
    {
        /// <summary>
        /// Get
        /// </summary>
        /// <param name="information"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        CalcResponse? Get(
            GetIllustrationResponseInformation information,
            IFendeVanDbContext? dbContext = null);

        /// <summary>
        /// Get asynchronously
        /// </summary>
        /// <param name="information"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<CalcResponse> GetAsync(
            GetIllustrationResponseInformation information,
            IFendeVanDbContext? dbContext = null);
    }
}
