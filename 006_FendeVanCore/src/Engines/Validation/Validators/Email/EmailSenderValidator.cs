/*
 * Rejects an email whose sender address the email helper judges invalid by adding a single
 * SendEmail failure. That helper treats a null, empty or blank sender as invalid.
 */
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation.Helpers.Email;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Validation.Validators.Email
{
    [Bind(BindingName = "EmailValidSender")]
    public class EmailSenderValidator : BaseValidator<Models.Email>
    {
        private readonly IEmailValidationHelper _emailValidationHelper;

        public EmailSenderValidator(IEmailValidationHelper emailValidationHelper)
        {
            _emailValidationHelper = emailValidationHelper;
        }

        /// <summary>
        /// Declared async with no awaits, so the result is ready as soon as the method returns. A
        /// valid sender leaves the result with no errors.
        /// </summary>
        public override async Task<ValidationResult> ValidateAsync(Models.Email entityToValidate)
        {
            var result = new ValidationResult();

            if (!HasValidSenderEmail(entityToValidate.Sender))
            {
                result.Errors.Add(new ValidationFailure("SendEmail", "SendEmail_InvalidSenderEmail")
                {
                    CustomState = GetEmailValidatorState()
                });
            }

            return result;
        }

        private bool HasValidSenderEmail(string sender)
        {
            // Validity means the helper's anchored pattern matches the whole address.
            return _emailValidationHelper.IsValidEmail(sender);
        }

        /// <summary>
        /// The state carries only the entity type and the error level, with no entity id, so the
        /// message is tied to the email as a whole.
        /// </summary>
        private ValidationMessage GetEmailValidatorState()
        {
            return new ValidationMessage
            {
                EntityType = EntityType.Email,
                Type = ValidationMessageType.Error
            };
        }
    }
}
