/*
 * Validates an insured with FluentValidation. The "InsuredName" rule set requires a non-empty
 * participant first name. A failure carries a ValidationMessage built by GetInsuredValidatorState
 * as its custom state. The validator applies to every product group and product code.
 */
using FluentValidation;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Engines.Validation.Validators
{
    public class InsuredValidator : AbstractValidator<Models.Insured>, IFendeVanValidator
    {
        public InsuredValidator()
        {
            RuleSet("InsuredName", () =>
            {
                // This rule runs only when the "InsuredName" rule set is selected. NotEmpty
                // rejects null, empty and whitespace-only names.
                RuleFor(i => i.Participant.FirstName)
                    .NotEmpty().WithMessage("InsuredMustHaveFirstName")
                    .WithState(GetInsuredValidatorState);
            });
        }

        public bool IsApplicable()
        {
            return true;
        }

        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }

        private ValidationMessage GetInsuredValidatorState(Models.Insured insured)
        {
            return new ValidationMessage()
            {
                EntityId = insured.InsuredId,
                EntityType = EntityType.Insured,
                EntityInfo = String.Format("{0} {1}", insured.Participant.FirstName ?? String.Empty, insured.Participant.LastName ?? String.Empty).Trim(),
                Type = ValidationMessageType.Error
            };
        }
    }
}
