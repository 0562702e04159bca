using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants.Description;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Shared.Extensions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    /// <summary>
    /// Asks for the payment details of one policy by id.
    /// </summary>
    public class PolicySummaryPaymentsQuery : IAsyncRequest<PolicySummaryPaymentsQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
