/*
 * Applies a directly entered age to an insured and reruns the age-driven adjustments. Update first
 * replaces the participant's birthdate with the parsed age and adjusts the underwriting class for
 * juveniles. It then adjusts every linked annuity and coverage, and then the insured itself, using
 * the age rules plus any rules already in the shared rule set, collecting the resulting messages.
 * Finally it leaves only the optional-benefit age rules in the rule set for the caller and, while
 * the flag is set, marks the policy's calculation results as out of date.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Limitation.Limitators;
using FendeVan.Core.Infrastructure.ShortBus;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Coverages.Notifications;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Engines.Adjustment.Extensions;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Engines.Adjustment.Rules;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.Insureds.Commands.Updaters
{
    [Bind("Age")]
    public class AgeUpdater : IInsuredFieldUpdater
    {
        private readonly IFendeVanMediator _mediator;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IAdjustmentRulesProvider _adjustmentRulesProvider;
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        /// <summary>
        /// The constructor sets this to true, so Update marks calculation results stale. Because
        /// the field is protected and Update is virtual, a derived class can change it.
        /// </summary>
        protected bool SetCalcResultAreUpToDate;

        public AgeUpdater(IFendeVanMediator mediator,
            IAdjustmentHelper adjustmentHelper,
            IAdjustmentRulesProvider adjustmentRulesProvider,
            IUpdaterValueHelper updaterValueHelper,
            IFendeVanKernel fendeVanKernel)
        {
            _mediator = mediator;
            _adjustmentHelper = adjustmentHelper;
            _adjustmentRulesProvider = adjustmentRulesProvider;
            _updaterValueHelper = updaterValueHelper;
            _fendeVanKernel = fendeVanKernel;
            SetCalcResultAreUpToDate = true;
        }
        
        public virtual async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, 
            Core.Models.Insured insuredToUpdate,
            IFendeVanDbContext dbContext,
            InsuredUpdaterInformation insuredUpdaterInformation)
        {
            UpdateAge(insuredToUpdate, command);
            
            // Dependent annuities and coverages are adjusted before the insured itself.
            await AgeOrBirthdateAdjustAndNotify(insuredToUpdate, command);

            // The age rules are appended to whatever the incoming rule set already holds, so
            // earlier rules are applied to the insured as well.
            insuredUpdaterInformation.NotificationRuleSet.AddRange(_adjustmentRulesProvider.GetInsuredAgeAdjustmentRules());
            insuredUpdaterInformation.NotificationMessages.AddRange(
                await _adjustmentHelper.AdjustEntityAsync(insuredToUpdate, EntityType.Insured,
                    insuredUpdaterInformation.NotificationRuleSet.ToArray()));
            // Clearing here means the rule set handed back holds only the optional-benefit rules
            // added next, not the age rules already applied.
            insuredUpdaterInformation.NotificationRuleSet.Clear();
            
            insuredUpdaterInformation.NotificationRuleSet.AddRange(_adjustmentRulesProvider.GetInsuredAgeOptionalBenefitAdjustmentRules());
            
            if (SetCalcResultAreUpToDate)
            {
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false, dbContext);
            }

            return insuredUpdaterInformation;
        }

        #region methods
        private void UpdateAge(Core.Models.Insured insuredEntity, UpdateInsuredCommand command)
        {
            var policyProductLimitator = new PolicyProductLimitator();

            // Entering an age discards any birthdate, so after this updater the participant has an
            // age and no date of birth.
            insuredEntity.Participant.HasDateOfBirth = false;
            insuredEntity.Participant.DateOfBirth = null;
            insuredEntity.Participant.Age = _updaterValueHelper.GetNullableInt(command.FieldValue);

            // A value that parses to null leaves the age empty and the underwriting class
            // untouched.
            if (insuredEntity.Participant.Age == null) return;

            var issueState = insuredEntity.Policy.IssueStateCode;
            var juvenileMaxAge = policyProductLimitator.GetJuvenileMaxAge(issueState);

            // At or below the juvenile maximum age for the policy's issue state, the class is
            // forced to Standard. For example, if that limit were 17, age 17 would set Standard
            // while age 18 would keep the current class.
            if (insuredEntity.Participant.Age <= juvenileMaxAge)
            {
                insuredEntity.UwClass = UnderwritingClassType.Standard;
            }
        }
        
        /// <summary>
        /// Every linked annuity and every linked coverage is adjusted; each coverage that reports
        /// adjustments sends its own change notification.
        /// </summary>
        private async Task AgeOrBirthdateAdjustAndNotify(Core.Models.Insured insuredToUpdate, UpdateInsuredCommand command)
        {
            foreach (var insuredAnnuity in insuredToUpdate.InsuredAnnuities)
            {
                // Annuity adjustment messages are not kept, and no notification is sent for
                // annuities.
                await _adjustmentHelper.AdjustEntityAsync(insuredAnnuity.Annuity, EntityType.Annuity,
                    _adjustmentRulesProvider.GetInsuredAgeAdjustmentRules());
            }

            foreach (var insuredCoverage in insuredToUpdate.InsuredCoverages)
            {
                var adjustmentMessages =
                    await _adjustmentHelper.AdjustEntityAsync(insuredCoverage.Coverage, EntityType.Coverage,
                        _adjustmentRulesProvider.GetInsuredAgeAdjustmentRules());

                // Only coverages whose adjustment messages report changes are announced, with the
                // coverage duration sent under the early-expiry field name.
                if (adjustmentMessages.HasAdjustments())
                {
                    await _mediator.NotifyAsync(new CoverageFieldChangedNotification
                    {
                        EntityId = insuredCoverage.CoverageId,
                        PolicyId = command.PolicyId,
                        FieldName = "CoverageEarlyExpiryDuration",
                        FieldValue = insuredCoverage.Coverage.CoverageDuration,
                        ConnectionId = command.ConnectionId,
                        Coverage = insuredCoverage.Coverage,
                        AdjustmentMessages = adjustmentMessages
                    });

                    // Move on so the remaining coverages are adjusted and notified as well.
                    continue;
                }
            }
        }

        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy,
            bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            var calcResultsAreUpToDateHelper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();
            return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }

        #endregion
    }
}
