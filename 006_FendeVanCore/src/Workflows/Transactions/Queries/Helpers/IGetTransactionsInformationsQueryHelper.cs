/*
 * Runs a transactions informations query asynchronously and returns its response.
 */
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Transactions.Queries.Helpers
{
    public interface IGetTransactionsInformationsQueryHelper
    {
        Task<GetTransactionsInformationsQueryResponse> RunAsync(GetTransactionsInformationsQuery query);
    }
}
