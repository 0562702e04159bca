/*
 * Asynchronously obtains a default transaction for a cov option, given its parent coverage code
 * and a unique identifier string.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.Transactions.Helpers
{
    public interface IDefaultTransactionForCovOptionHelper
    {
        Task<Transaction> Get(CoverageProductCode parentCoverageProductCode, string uniqueIdentifier);
    }
}
