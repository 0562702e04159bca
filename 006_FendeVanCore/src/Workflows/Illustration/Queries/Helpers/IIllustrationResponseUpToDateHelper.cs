using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Common;

#nullable enable

namespace FendeVan.Core.Workflows.Illustration.Queries.Helpers
{
    /// <summary>
    /// IllustrationResponseUpToDateHelper interface
    /// </summary>
    public interface IIllustrationResponseUpToDateHelper
    {
        /// <summary>
        /// UpToDate
        /// </summary>
        /// <param name="information"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        bool UpToDate(
            IllustrationResponseInformation information,
            IFendeVanDbContext? dbContext = null);

        /// <summary>
        /// UpToDate asynchronously
        /// </summary>
        /// <param name="information"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<bool> UpToDateAsync(
            IllustrationResponseInformation information,
            IFendeVanDbContext? dbContext = null);
    }
}
