/*
 * Rejects an email whose recipient list holds any address that the email helper judges invalid.
 * One SendEmail failure is added for the whole list, not one per address.
 */
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation.Helpers.Email;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Validation.Validators.Email
{
    [Bind(BindingName = "EmailValidRecipients")]
    public class EmailRecipientsValidator : BaseValidator<Models.Email>
    {
        private readonly IEmailValidationHelper _emailValidationHelper;

        public EmailRecipientsValidator(IEmailValidationHelper emailValidationHelper)
        {
            _emailValidationHelper = emailValidationHelper;
        }

        public override async Task<ValidationResult> ValidateAsync(Models.Email entityToValidate)
        {
            var result = new ValidationResult();

            if (!HaveValidRecipientsEmailList(entityToValidate.Recipients))
            {
                result.Errors.Add(new ValidationFailure("SendEmail", "SendEmail_InvalidReceiverEmail")
                                  {
                                      CustomState = GetEmailValidatorState()
                                  });
            }

            return result;

        }

        private bool HaveValidRecipientsEmailList(IList<string> recipients)
        {
            // All returns true for an empty list, so an email with no recipients passes, while a
            // null list throws. A single null or blank entry makes the list invalid.
            return recipients.All(_emailValidationHelper.IsValidEmail);
        }

        /// <summary>
        /// A new state object is made per failure because the result helper later writes the key
        /// and header into it. No entity id is set.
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
