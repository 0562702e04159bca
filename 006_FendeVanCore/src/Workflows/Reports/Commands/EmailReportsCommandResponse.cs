/*
 * Adds separate validation and send-outcome flags to a response that carries validation messages.
 */
namespace FendeVan.Core.Workflows.Reports.Commands
{
    using FendeVan.Core.Workflows.Common.Responses;

    /// <summary>EmailReportsCommandResponse</summary>
    public class EmailReportsCommandResponse : CommandResponseWithValidation
    {
        public bool IsValid { get; set; }

        public bool Success { get; set; }
    }
}
