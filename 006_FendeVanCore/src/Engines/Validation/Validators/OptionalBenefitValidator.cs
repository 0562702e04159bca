/*
 * Validator for coverages with no rules declared. IsApplicable returns false for any group and
 * product code. GetOptionalBenefitValidatorState builds an error message keyed by the coverage id,
 * with the product code as its entity info.
 */
using FluentValidation;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Engines.Validation.Validators
{

    public class OptionalBenefitValidator : AbstractValidator<Coverage>, IFendeVanValidator
    {
        private ValidationMessage GetOptionalBenefitValidatorState(Coverage coverage)
        {
            return new ValidationMessage()
            {
                EntityId = coverage.CoverageId,
                EntityType = EntityType.OptionalBenefit,
                EntityInfo = coverage.ProductCode,
                Type = ValidationMessageType.Error
            };
        }

        public bool IsApplicable()
        {
            return false;
        }

        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }
    }
}
