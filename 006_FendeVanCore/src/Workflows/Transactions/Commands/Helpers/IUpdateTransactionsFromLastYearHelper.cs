using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Common;

namespace FendeVan.Core.Workflows.Transactions.Commands.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with update transactions from the last policy year
    /// </summary> 
    public interface IUpdateTransactionsFromLastYearHelper
    {
        /// <summary>
        /// Updates a policy's transactions from its last policy year; the bool reports the outcome,
        /// and the context defaults to null.
        /// </summary>
        Task<bool> Update(int policyId,IFendeVanDbContext dbContext =null);
    }
}
