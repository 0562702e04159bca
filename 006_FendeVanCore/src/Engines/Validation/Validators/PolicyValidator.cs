/*
 * Validator for policies with no rules declared. IsApplicable returns false for any group and
 * product code. GetPolicyValidatorState builds an error message keyed by the policy id, with no
 * entity info.
 */
using FluentValidation;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Engines.Validation.Validators
{
    public class PolicyValidator : AbstractValidator<Policy>, IFendeVanValidator
    {
        private ValidationMessage GetPolicyValidatorState(Policy policy)
        {
            return new ValidationMessage()
            {
                EntityId = policy.PolicyId,
                EntityType = EntityType.Policy,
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
