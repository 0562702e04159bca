using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Transactions.Common;

namespace FendeVan.Core.Workflows.Transactions.Commands.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with create transactions and add to coverage
    /// </summary>
    public interface ICreateTransactionsAddToCoverageHelper
    {
        /// <summary>
        /// Create transaction and add it to the specified coverage
        /// </summary> 
        /// <returns></returns>
        Task<Coverage> Create(IEnumerable<TransactionInformation> transactionInformations, Coverage coverage);
    }
}
