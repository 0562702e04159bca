/*
 * Query asking for the payment view of one policy by its id.
 */
using FendeVan.Core.Workflows.Payments.Common;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Payments.Queries
{
    public class GetPaymentsQuery : IAsyncRequest<GetPaymentsQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
