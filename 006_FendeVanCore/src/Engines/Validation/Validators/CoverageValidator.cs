/*
 * Declares a coverage validator with no rules that reports itself as not applicable whatever the
 * codes. Its state builder tags errors with the coverage id and position.
 */
using System;
using FluentValidation;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Coverages.Extensions;

namespace FendeVan.Core.Engines.Validation.Validators
{
    public class CoverageValidator : AbstractValidator<Coverage>, IFendeVanValidator
    {

        private ValidationMessage GetCoverageValidatorState(Coverage coverage)
        {
            // EntityInfo is IndexOfCoverage plus one, with null counted as 0, so a null index
            // gives 1 and an index of 2 gives 3.
            return new ValidationMessage { EntityId = coverage.CoverageId, EntityType = EntityType.Coverage, EntityInfo = (coverage.IndexOfCoverage() ?? 0) + 1, Type = ValidationMessageType.Error };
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
