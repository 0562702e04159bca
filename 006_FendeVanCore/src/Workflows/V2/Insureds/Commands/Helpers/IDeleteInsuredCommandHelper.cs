using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with delete insured
    /// </summary>
    public interface IDeleteInsuredCommandHelper
    {
        /// <summary>
        /// Deletes insured 
        /// </summary>
        Task<bool> Delete(int insuredId, IFendeVanDbContext dbContext = null);
    }
}
