/*
 * Corrects a policy's effective date when back-dating is allowed, using two predicate rules in the
 * PlanDetails_BackDateToSaveAge rule set. Each rule changes the policy and returns false to report
 * a value change. A future effective date is cleared, and one before the minimum is raised to it.
 * A null date passes both rules untouched.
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
    public class PolicyAdjustor : AbstractValidator<Core.Models.Policy>, IAdjustor<Core.Models.Policy>
    {
        public string ConnectionId { get; set; }
        public List<INotification> SyncNotifications { get; set; }

        /// <summary>
        /// Serves as both the lower bound and the replacement value in
        /// AdjustBackDateToSaveAgeMinimumDate.
        /// </summary>
        private readonly DateTime minimumDate = new DateTime(1753,01,01);

        public PolicyAdjustor()
        {
            RuleSet("PlanDetails_BackDateToSaveAge", () => {

                When(p => p.AllowBackDating, () =>
                {
                    RuleFor(i => i)
                    .Cascade(CascadeMode.Continue)
                    .Must(AdjustBackDateToSaveAgeFutureDate).WithMessage("AdjustBackDateToSaveAgeFutureDate")
                    .OverridePropertyName("Policy")
                    .WithState(GetPolicyAdjustorState);

                    RuleFor(i => i)
                    .Cascade(CascadeMode.Continue)
                    .Must(AdjustBackDateToSaveAgeMinimumDate).WithMessage("AdjustBackDateToSaveAgeMinimumDate")
                    .OverridePropertyName("Policy")
                    .WithState(GetPolicyAdjustorState);
                });
            });
        }
        public bool IsApplicable()
        {
            return true;
        }

        /// <summary>
        /// Group and product code are ignored, so this adjustor applies to every policy.
        /// </summary>
        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }

        /// <summary>
        /// Identifies the change by PolicyId under the PlanDetails entity type; unlike the insured
        /// state, no EntityInfo label is set.
        /// </summary>
        private ValidationMessage GetPolicyAdjustorState(Core.Models.Policy policy)
        {
            return new ValidationMessage()
            {
                EntityId = policy.PolicyId,
                EntityType = EntityType.PlanDetails,
                Type = ValidationMessageType.ValueChange
            };
        }

        private bool AdjustBackDateToSaveAgeFutureDate(Core.Models.Policy policy)
        {
            if (policy.EffectiveDate == null)
                return true;

            // Today itself counts as valid and only later dates are cleared; for example, a date
            // one week ahead becomes null, and the minimum-date rule then passes on that null.
            if (policy.EffectiveDate.Value <= DateTime.Today)
                return true;

            policy.EffectiveDate = null;

            return false;
        }

        private bool AdjustBackDateToSaveAgeMinimumDate(Core.Models.Policy policy)
        {
            if (policy.EffectiveDate == null)
                return true;

            if (policy.EffectiveDate.Value >= minimumDate)
                return true;

            // Example: an effective date of 1700-03-15 is replaced with 1753-01-01 and reported as
            // a change.
            policy.EffectiveDate = minimumDate;

            return false;
        }
    }
}
