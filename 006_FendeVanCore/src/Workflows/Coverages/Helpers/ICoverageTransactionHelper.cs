using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// CoverageTransactionHelper interface
    /// </summary>
    public interface ICoverageTransactionHelper
    {
        /// <summary>
        /// Determines if a coverage has solve by payment enabled asynchronously.
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="fendeVanDbContext"></param>
        /// <returns></returns>
        Task<bool> IsSolveByPaymentAsync(int coverageId, IFendeVanDbContext fendeVanDbContext = null);

        /// <summary>
        /// Determines if a coverage has solve by payment enabled synchronously.
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="fendeVanDbContext"></param>
        /// <returns></returns>
        bool IsSolveByPayment(int coverageId, IFendeVanDbContext fendeVanDbContext = null);

        /// <summary>
        /// Deletes coverage transactions asynchronously.
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="fendeVanDbContext"></param>
        /// <returns></returns>
        Task DeleteTransactionsAsync(int coverageId, IFendeVanDbContext fendeVanDbContext = null);

        /// <summary>
        /// Deletes coverage transactions synchronously.
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="fendeVanDbContext"></param>
        /// <returns></returns>
        void DeleteTransactions(int coverageId, IFendeVanDbContext fendeVanDbContext = null);
    }
}
