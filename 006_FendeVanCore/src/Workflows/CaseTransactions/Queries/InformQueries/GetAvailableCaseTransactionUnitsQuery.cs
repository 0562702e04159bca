/*
 * Request for the units allowed for a case transaction type on a policy; it carries only those two
 * inputs.
 */
using ShortBus;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries
{
    public class GetAvailableCaseTransactionUnitsQuery : IAsyncRequest<GetAvailableCaseTransactionUnitsQueryResponse>
    {
        public int? PolicyId { get; set; }
        public CaseTransactionType CaseTransactionType { get; set; }
    }
}
