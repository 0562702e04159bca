/*
 * Declares a case transaction validator with no rules that reports itself as not applicable for
 * any group and product code. Its state builder would tag a failure as an error on the
 * transaction's id.
 */
using System;
using FendeVan.Core.Models;
using FluentValidation;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Engines.Validation.Validators
{
    public class CaseTransactionValidator : AbstractValidator<CaseTransaction>, IFendeVanValidator
    {
        private ValidationMessage GetCaseTransactionValidatorState(CaseTransaction caseTransactionEntity)
        {
            return new ValidationMessage { EntityId = caseTransactionEntity.CaseTransactionId, EntityType = EntityType.CaseTransaction, Type = ValidationMessageType.Error };
        }
        public bool IsApplicable()
        {
            return false;
        }
        /// <summary>
        /// Defers to the parameterless overload, so the result is false whatever codes are passed.
        /// </summary>
        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }
    }
}
