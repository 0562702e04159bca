/*
 * Reads a nullable face amount for one coverage id.
 */
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Transactions
{
    public interface ITransactionsRepository
    {
        Task<decimal?> GetFaceAmountByCoverageIdAsync(int coverageId);
    }
}
