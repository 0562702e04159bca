using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Common;

#nullable enable

namespace FendeVan.Core.Workflows.Illustration.Queries.Helpers
{
    /// <summary>
    /// IllustrationResponseExistsHelper interface
    /// </summary>
    public interface IIllustrationResponseExistsHelper
    {
        /// <summary>
        /// Exists
        /// </summary>
        /// <param name="information"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        bool Exists(
            IllustrationResponseInformation information,
            IFendeVanDbContext? dbContext = null);

        /// <summary>
        /// Exists asynchronously
        /// </summary>
        /// <param name="information"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<bool> ExistsAsync(
            IllustrationResponseInformation information,
            IFendeVanDbContext? dbContext = null);
    }
}
