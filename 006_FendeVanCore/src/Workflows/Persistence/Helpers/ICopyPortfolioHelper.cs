using FendeVan.Core.Workflows.Persistence.Helpers.Information;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Persistence.Helpers
{
    /// <summary>
    /// Copies a portfolio between schemas by mapping its entities into new ones.
    /// </summary>
    public interface ICopyPortfolioHelper
    {
        /// <summary>
        /// This method is used to Copy a Portfolio from one schema to another schema.
        /// Extensive use of EF logic and Automapper to map one Policy entity into a new one.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        Task<CopyPortfolioResult> Copy(CopyPortfolioInformation request);
    }
}
