/*
 * Carries back the premium transaction created by a create-payment request, or null when none was
 * added.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Payments.Commands
{
    public class CreatePaymentCommandResponse : CommandResponse
    {
        public Transaction Transaction { get; set; }
    }
}
