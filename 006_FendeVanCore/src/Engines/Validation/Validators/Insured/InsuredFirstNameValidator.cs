/*
 * Fails an insured whose participant has a null or empty first name, attaching a ValidationMessage
 * that identifies the insured.
 */
using System.Threading.Tasks;
using FluentValidation;
using FluentValidation.Results;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Validation.Validators.Insured
{
    [Bind(BindingName = "InsuredName")]
    public class InsuredFirstNameValidator : BaseValidator<Models.Insured>
    {
        public override async Task<ValidationResult> ValidateAsync(Models.Insured entityToValidate)
        {
            var result = new ValidationResult();

            // Only null or empty counts as missing; a first name made of spaces passes.
            if (!string.IsNullOrEmpty(entityToValidate.Participant.FirstName))
            {
                return result;
            }

            // EntityInfo trims the joined names, so a null first name with last name "Doe" gives
            // "Doe". ValidationId joins the class name and the id, as in
            // "InsuredFirstNameValidator_42".
            result.Errors.Add(new ValidationFailure("InsuredCoverage", "InsuredMustHaveFirstName")
            {
                CustomState = new ValidationMessage
                {
                    EntityId = entityToValidate.InsuredId,
                    EntityType = EntityType.Insured,
                    EntityInfo = $"{entityToValidate.Participant.FirstName ?? string.Empty} {entityToValidate.Participant.LastName ?? string.Empty}".Trim(),
                    Type = ValidationMessageType.Error,
                    ValidationId = $"{GetType().Name}_{entityToValidate.InsuredId}"
                }
            });

            return result;
        }
    }
}
