/*
 * Holds the payments summary request, its handler and its response together. The handler does not
 * touch the database. It sends a GetPaymentsQuery for the same policy through the mediator, then
 * copies the payments list, the payment frequency and the additional payment's amount into the
 * summary response. All payment lookup rules therefore live behind GetPaymentsQuery.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Payments.Common;
using FendeVan.Core.Workflows.Payments.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    public class PolicySummaryPaymentsQuery : IAsyncRequest<PolicySummaryPaymentsQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    [Bind]
    public class PolicySummaryPaymentsQueryHandler : IAsyncRequestHandler<PolicySummaryPaymentsQuery, PolicySummaryPaymentsQueryResponse>, IAsyncRequest<PolicySummaryPaymentsQueryResponse>
    {
        private readonly IMediator _mediator;

        public PolicySummaryPaymentsQueryHandler(IMediator mediator)
        {
            _mediator = mediator;
        }

        public async Task<PolicySummaryPaymentsQueryResponse> HandleAsync(PolicySummaryPaymentsQuery request)
        {
            // The mediator runs the payments workflow, and the result is read through its Data
            // property.
            var getPaymentsQueryResponse = await _mediator.RequestAsync(new GetPaymentsQuery { PolicyId = request.PolicyId });

            // AdditionalPayment is null-conditional, so when no additional payment exists
            // AdditionalPaymentAmount stays null rather than 0. The Payments list reference is
            // passed on, not duplicated.
            return new PolicySummaryPaymentsQueryResponse { Payments = getPaymentsQueryResponse.Data.Payments, PaymentFrequency = getPaymentsQueryResponse.Data.PaymentFrequency, AdditionalPaymentAmount = getPaymentsQueryResponse.Data.AdditionalPayment?.Amount };
        }
    }

    public class PolicySummaryPaymentsQueryResponse : QueryResponse
    {
        public List<PaymentInformation> Payments { get; set; }

        /// <summary>
        /// Null when the payments data has no additional payment.
        /// </summary>
        public decimal? AdditionalPaymentAmount { get; set; }

        public TransactionFrequency PaymentFrequency { get; set; }

        public int PolicyId { get; set; }
    }
}
