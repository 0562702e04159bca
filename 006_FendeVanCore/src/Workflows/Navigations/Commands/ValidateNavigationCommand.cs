using System.Collections.Generic;
using FendeVan.Core.Workflows.Validation.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Navigations.Commands

{
    /// <summary>
    /// This is a command to validate navigation. 
    /// </summary>
    /// <example>
    ///     var response = await _mediator.RequestAsync(new ValidateNavigationCommand(){ });
    /// </example>

    public class ValidateNavigationCommand : IAsyncRequest<ValidateNavigationCommandResponse>
    {
        /// <summary>
        /// Carries the navigation being checked, from Source to Destination, for one policy.
        /// </summary>
        public int PolicyId { get; set; }
        public string Source { get; set; }
        public string Destination { get; set; }
        public string ConnectionId { get; set; }

    }

    /// <summary>
    /// Messages explain why IsValid is false; callers should not assume the list is non-null.
    /// </summary>
    public class ValidateNavigationCommandResponse
    {
        public bool IsValid { get; set; }

        public IList<ValidationMessage> Messages { get; set; }
    }
}
