/*
 * Base for validation results, holding a general message list and a validation message list.
 */
using System.Collections.Generic;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Workflows.Validation.Helpers.Information
{
    public class BaseValidationInformation
    {
        public List<Message> Messages { get; set; }
        public List<ValidationMessage> ValidationMessages { get; set; }

        /// <summary>
        /// Both lists start empty so callers can add to them without null checks.
        /// </summary>
        public BaseValidationInformation()
        {
            this.Messages = new List<Message>();
            this.ValidationMessages = new List<ValidationMessage>();
        }
    }
}
