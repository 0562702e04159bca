using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.Insureds.Queries.Helpers
{
    /// <summary>
    /// Interface implementation for the <see cref="InsuredQueryHelper"/> class.
    /// </summary>
    public interface IInsuredQueryHelper
    {
        /// <summary>
        /// Returns an <see cref="InsuredInformation"/> object based on the specified Insured Id.
        /// </summary>
        /// <param name="insuredId">Indicates the Insured Id</param>
        /// <returns></returns>
        Task<InsuredInformation> Get(int insuredId, IFendeVanDbContext dbContext = null);
    }
}
