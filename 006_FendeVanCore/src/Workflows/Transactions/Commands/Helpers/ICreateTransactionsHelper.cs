using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Transactions.Common;

namespace FendeVan.Core.Workflows.Transactions.Commands.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with create transactions
    /// </summary> 
    public interface ICreateTransactionsHelper
    {
        /// <summary>
        /// Create transactions
        /// </summary> 
        /// <returns></returns>
        Task<List<Transaction>> Create(int? annuityId, int? policyId, int? coverageId, IEnumerable<TransactionInformation> transactionInformations);
    }
}
