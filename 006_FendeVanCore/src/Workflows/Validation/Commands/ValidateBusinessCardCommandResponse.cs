/*
 * Response to a business card validation: the card's ID and an IsValid flag on top of
 * CommandResponseWithValidation.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Validation.Commands
{
    public class ValidateBusinessCardCommandResponse : CommandResponseWithValidation
    {
        public int BusinessCardId { get; set; }

        public bool IsValid { get; set; }

    }
}
