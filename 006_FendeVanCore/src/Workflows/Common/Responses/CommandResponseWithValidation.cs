/*
 * Extends the command response with a list of validation messages.
 */
using FendeVan.Core.Workflows.Common.Responses;
using System.Collections.Generic;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.Common.Responses
{
    public class CommandResponseWithValidation : CommandResponse
    {
        /// <summary>
        /// List of Validation Messages
        /// </summary>
        public List<ValidationMessage> ValidationMessages { get; set; }

        public CommandResponseWithValidation()
        {
            // Starting with an empty list lets callers add messages without checking for null,
            // although the public setter can still replace the list with null.
            this.ValidationMessages = new List<ValidationMessage>();
        }
    }
}
