/*
 * Validation message with extra OK and cancel texts for a decision.
 */
namespace FendeVan.Core.Workflows.Validation.Common
{
    public class DecisionValidationMessage : ValidationMessage
    {
        public string OkMessage { get; set; }
        public string CancelMessage { get; set; }
    }
}
