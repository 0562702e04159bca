using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Transactions.Commands.Information;

namespace FendeVan.Core.Workflows.Transactions.Commands.Helpers
{
    /// <summary>
    /// Represent interface that provide methods get or create policy based on the command request.
    /// </summary>
    public interface ICreateTransactionCommandHelper
    {
        /// <summary>
        /// Create transaction from request information
        /// </summary>
        /// <param name="createTransactionInformation"></param>
        /// <param name="fendeVanDbContext"></param>
        /// <returns></returns>
        Task<CreateTransactionResponse> CreateTransactionAsync(CreateTransactionInformation createTransactionInformation,IFendeVanDbContext fendeVanDbContext);

        /// <summary>
        /// Create transaction from request information
        /// </summary>
        /// <param name="createTransactionInformation"></param>
        /// <param name="fendeVanDbContext"></param>
        /// <returns></returns>
        CreateTransactionResponse CreateTransaction(CreateTransactionInformation createTransactionInformation, IFendeVanDbContext fendeVanDbContext);
    }
}
