/*
 * Checks business card names when callers run the BusinessCardSave rule set, since
 * FluentValidation skips rules in a named rule set on a plain validation call. Three separate
 * whole-object rules each report an error code under the property name BusinessCard. Each carries,
 * as custom state, a ValidationMessage built from the card's id. Because each rule is its own
 * chain, one card can fail several: with both names blank all three codes are reported, and with
 * only LastName blank just BusinessCardLastNameRequired is reported.
 */
using System;
using FluentValidation;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Engines.Validation.Validators
{
    public class BusinessCardValidator : AbstractValidator<Models.BusinessCard>, IFendeVanValidator
    {
        public BusinessCardValidator()
        {
            RuleSet("BusinessCardSave", () =>
            {
                // Passes when at least one name has non-whitespace text, so it fails only when
                // both names are blank.
                RuleFor(b => b)
                  .Cascade(CascadeMode.StopOnFirstFailure)
                  .Must(FirstNameAndLastNameFieldsAreRequired)
                  .WithMessage("BusinessCardFirstNameAndLastNameRequired")
                  .OverridePropertyName("BusinessCard")
                  .WithState(GetBusinessValidatorState);

                RuleFor(b => b)
                  .Cascade(CascadeMode.StopOnFirstFailure)
                  .Must(FirstNameIsRequired)
                  .WithMessage("BusinessCardFirstNameRequired")
                  .OverridePropertyName("BusinessCard")
                  .WithState(GetBusinessValidatorState);

                RuleFor(b => b)
                  .Cascade(CascadeMode.StopOnFirstFailure)
                  .Must(LastNameIsRequired)
                  .WithMessage("BusinessCardLastNameRequired")
                  .OverridePropertyName("BusinessCard")
                  .WithState(GetBusinessValidatorState);
            });
        }


        public bool IsApplicable()
        {
            return true;
        }
        /// <summary>
        /// Group and product code are ignored, so this validator applies for every combination.
        /// </summary>
        public bool IsApplicable(Models.Constants.PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }

        /// <summary>
        /// Builds the state attached to a failure from the card being validated, so each error is
        /// tagged with that card's id.
        /// </summary>
        private ValidationMessage GetBusinessValidatorState(Models.BusinessCard currentBusinessCard)
        {
            return new ValidationMessage
            {
                EntityId = currentBusinessCard.BusinessCardId,
                EntityType = EntityType.BusinessCard,
                Type = ValidationMessageType.Error
            };
        }
       
        private bool FirstNameAndLastNameFieldsAreRequired(Models.BusinessCard businessCard)
        {
            return !string.IsNullOrWhiteSpace(businessCard.FirstName) || !string.IsNullOrWhiteSpace(businessCard.LastName);
        }

        private bool FirstNameIsRequired(Models.BusinessCard businessCard)
        {
            return !String.IsNullOrWhiteSpace(businessCard.FirstName);
        }

        private bool LastNameIsRequired(Models.BusinessCard businessCard)
        {
            return !String.IsNullOrWhiteSpace(businessCard.LastName);
        }
    }
}
