using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.DividendOptions.Common;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.DividendOptions.Helpers
{
    /// <summary>
    /// GetEnhancedDividendOptionFieldsHelper interface
    /// </summary>
    public interface IGetEnhancedDividendOptionFieldsHelper
    {
        /// <summary>
        /// Retrieves and sets the values in DividendOptionFields in DividendOptionInformation object
        /// </summary>
        /// <param name="dividendOptionInformation"></param>
        /// <param name="dividendOption"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<DividendOptionInformation> GetEnhancedDividendOptionFields(DividendOptionInformation dividendOptionInformation, DividendOption dividendOption, IFendeVanDbContext dbContext);
    }
}
