/*
 * Checks an outgoing email's sender and every recipient against one address pattern. The two rules
 * sit outside any rule set, so a default validation run applies both and can report both codes at
 * once. Failures carry a ValidationMessage with entity type Email but no entity id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using FluentValidation;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Engines.Validation.Validators
{
    public class EmailValidator : AbstractValidator<Models.Email>, IFendeVanValidator
    {
        public EmailValidator()
        {
            // An empty recipient list passes, because All returns true when there are no elements.
            RuleFor(e => e.Recipients)
                .Must(HaveValidRecipientsEmailList)
                .WithMessage("SendEmail_InvalidReceiverEmail")
                .WithState(GetEmailValidatorState);

            RuleFor(e => e.Sender)
                .Must(HasValidSenderEmail)
                .WithMessage("SendEmail_InvalidSenderEmail")
                .WithState(GetEmailValidatorState);
        }
        public bool IsApplicable()
        {
            return true;
        }
        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }
        private ValidationMessage GetEmailValidatorState(Models.Email email)
        {
            return new ValidationMessage { EntityType = EntityType.Email, Type = ValidationMessageType.Error };
        }
        private bool HasValidSenderEmail(string sender)
        {
            return validEmail(sender);
        }
        private bool HaveValidRecipientsEmailList(IList<string> recipients)
        {
            return recipients.All(e => validEmail(e));
        }

        private bool validEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return false;
            // Matching ignores case and must cover the whole string, so text around a valid
            // address fails. The regex is rebuilt on every call.
            var regex = new Regex(@"\A[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+(?:[a-zA-Z]{2}|com|org|net|gov|mil|biz|info|mobi|name|aero|jobs|museum)\b\z", RegexOptions.IgnoreCase);
            return regex.Match(email).Success;
        }
    }
}
