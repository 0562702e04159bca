/*
 * Result of GetPaymentsQuery: the policy's payment entries, the frequency shown on screen, the
 * payment cap, and an optional additional payment that is null when the policy has none.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Payments.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Payments.Queries
{
    public class GetPaymentsQueryResponse : QueryResponse
    {
        public int PolicyId { get; set; }

        public TransactionFrequency PaymentFrequency { get; set; }
        
        public List<PaymentInformation> Payments { get; set; }

        public int MaximumPayments { get; set; }

        public PaymentInformation AdditionalPayment { get; set; }
    }

}
