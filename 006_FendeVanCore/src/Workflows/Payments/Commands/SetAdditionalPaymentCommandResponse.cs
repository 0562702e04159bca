/*
 * Returns to the caller the lump-sum transaction that the handler's lookup found.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Payments.Commands
{
    public class SetAdditionalPaymentCommandResponse : CommandResponse
    {
        public Transaction AdditionalPayment { get; set; }
    }
}
