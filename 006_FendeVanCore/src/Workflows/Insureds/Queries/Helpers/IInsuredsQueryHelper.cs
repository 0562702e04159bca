using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.Insureds.Queries.Helpers
{
    /// <summary>
    /// Interface for the <see cref="InsuredsQueryHelper">InsuredsQueryHelper</see> implementation.
    /// </summary>
    public interface IInsuredsQueryHelper
    {
        /// <summary>
        /// Returns the Insureds based on the filters specified in <paramref name="insuredsQuery"/>
        /// </summary>
        /// <param name="insuredsQuery">Indicates the filters used to get the Insureds</param>
        /// <param name="inputDbContext">Indicates the input DbContext to use for the queries</param>
        /// <returns>A list of insureds</returns>
        Task<List<InsuredInformation>> Get(InsuredsQuery insuredsQuery, IFendeVanDbContext inputDbContext = null);
    }
}
