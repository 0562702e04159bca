/*
 * Carries a transaction together with a flag saying whether it contains a validation message id.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Illustration.Helpers.Information
{
    public class CalcTransactionValidationInformation
    {
        public Transaction Transaction { get; set; }
        public bool ContainsValidationMessageId { get; set; }
    }
}
