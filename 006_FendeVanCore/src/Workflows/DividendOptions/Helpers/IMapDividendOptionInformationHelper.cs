using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.DividendOptions.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.DividendOptions.Helpers
{
    /// <summary>
    /// MapDividendOptionInformation interface
    /// </summary>
    public interface IMapDividendOptionInformationHelper
    {
        /// <summary>
        /// Map dividend option information
        /// </summary>
        /// <param name="dividendOptionEntity"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<DividendOptionInformation> Map(DividendOption dividendOptionEntity, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Map dividend option information
        /// </summary>
        /// <param name="dividendOptionEntity"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        Task<IEnumerable<DividendOptionInformation>> Map(IEnumerable<DividendOption> dividendOptionEntity, IFendeVanDbContext dbContext);
    }
}
