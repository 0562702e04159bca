/*
 * Declares a coverage adjustor that defines no rule sets, so validating with it adjusts nothing,
 * and it reports itself as not applicable for any product group or code.
 */
using System;
using FluentValidation;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Validation.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Adjustment.Adjustors
{
    public class OptionalBenefitAdjustor : AbstractValidator<Core.Models.Coverage>, IAdjustor<Core.Models.Coverage>
    {
        public string ConnectionId { get; set; }
        public List<INotification> SyncNotifications { get; set; }

        public OptionalBenefitAdjustor()
        {
        }
        public bool IsApplicable()
        {
            return false;
        }

        /// <summary>
        /// Delegates to the parameterless overload, so it returns false whatever group or product
        /// is passed.
        /// </summary>
        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }

        /// <summary>
        /// Builds a ValueChange state keyed by CoverageId under the OptionalBenefit entity type,
        /// labelled with the coverage's product code.
        /// </summary>
        private ValidationMessage GetOptionalBenefitAdjustorState(Core.Models.Coverage coverage)
        {
            return new ValidationMessage()
            {
                EntityId = coverage.CoverageId,
                EntityType = EntityType.OptionalBenefit,
                EntityInfo = coverage.ProductCode,
                Type = ValidationMessageType.ValueChange
            };
        }
    }
}
