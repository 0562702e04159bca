using FendeVan.Core.Models;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// ChildCoverageTransactionHelper interface
    /// </summary>
    public interface IChildCoverageTransactionHelper
    {
        /// <summary>
        /// Retrieves the child transaction from a parent transaction.
        /// </summary>
        /// <param name="parentCoverageId"></param>
        /// <returns></returns>
        Task<Transaction> Retrieve(int parentCoverageId);
    }
}
