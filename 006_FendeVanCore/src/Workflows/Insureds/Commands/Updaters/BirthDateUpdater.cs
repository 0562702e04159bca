/*
 * Applies a new birth date from an UpdateInsuredCommand to an insured and reruns the adjustments
 * that depend on age. Update first writes the date, which may reset the underwriting class. It
 * then starts the per-coverage age adjustment and hands that task back through NotificationTasks.
 * Next it runs the insured adjustment with the birth-date rule and the age rules, and leaves the
 * optional-benefit age rules in the shared rule set. The same InsuredUpdaterInformation instance
 * is mutated and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Adjustment.Extensions;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Engines.Adjustment.Rules;
using FendeVan.Core.Engines.Limitation.Limitators;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Notifications;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Commands.Updaters
{
    [Bind("BirthDate")]
    public class BirthDateUpdater : IInsuredFieldUpdater
    {
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IDateTool _dateTool;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IAdjustmentRulesProvider _adjustmentRulesProvider;
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;

        /// <summary>
        /// Defaults to true in the constructor; when a subclass clears it, Update skips flagging
        /// the policy's calculation results as stale.
        /// </summary>
        protected bool SetCalcResultAreUpToDate;

        public BirthDateUpdater(IMediator mediator, ICurrentInformationService currentInformationService, IDateTool dateTool, IAdjustmentHelper adjustmentHelper, IAdjustmentRulesProvider adjustmentRulesProvider, IUpdaterValueHelper updaterValueHelper, IFendeVanKernel fendeVanKernel)
        {
            _mediator = mediator;
            _currentInformationService = currentInformationService;
            _dateTool = dateTool;
            _adjustmentHelper = adjustmentHelper;
            _adjustmentRulesProvider = adjustmentRulesProvider;
            _updaterValueHelper = updaterValueHelper;
            _fendeVanKernel = fendeVanKernel;

            SetCalcResultAreUpToDate = true;
        }

        public virtual async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, Insured insuredToUpdate,
            IFendeVanDbContext dbContext,
            InsuredUpdaterInformation insuredUpdaterInformation)
        {
            // Awaited first so the adjustments below see the new date, the cleared Age and any
            // reset underwriting class.
            await UpdateBirthDate(insuredToUpdate, command);

            // Started but not awaited: the coverage adjustments run up to their first await now,
            // and the caller gets the Task<Task<Response>> through NotificationTasks, whose inner
            // task may be null.
            var task = AgeOrBirthdateAdjustAndNotify(insuredToUpdate, command);
            insuredUpdaterInformation.NotificationTasks.Add(task);

            // The rule set may already hold names added by earlier updaters; they run together
            // with the birth-date rule and the insured age rules in the single adjustment call
            // below.
            insuredUpdaterInformation.NotificationRuleSet.Add("Insured_BirthDate");
            insuredUpdaterInformation.NotificationRuleSet.AddRange(_adjustmentRulesProvider.GetInsuredAgeAdjustmentRules());
            insuredUpdaterInformation.NotificationMessages.AddRange(
                await
                    _adjustmentHelper.AdjustEntityAsync(insuredToUpdate, EntityType.Insured,
                        insuredUpdaterInformation.NotificationRuleSet.ToArray()));

            // Cleared after the insured adjustment; the optional-benefit age rules are then left
            // in the set for the caller rather than run here.
            insuredUpdaterInformation.NotificationRuleSet.Clear();
            insuredUpdaterInformation.NotificationRuleSet.AddRange(_adjustmentRulesProvider.GetInsuredAgeOptionalBenefitAdjustmentRules());

            if (SetCalcResultAreUpToDate)
            {
                // Passing false marks the results stale; the policy the helper returns replaces
                // the insured's Policy reference.
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false, dbContext);
            }

            return insuredUpdaterInformation;
        }


        private async Task UpdateBirthDate(Insured insuredEntity, UpdateInsuredCommand command)
        {
            var policyProductLimitator = new PolicyProductLimitator();
            // HasDateOfBirth becomes true even when GetNullableDateTime yields null for the field
            // value.
            insuredEntity.Participant.HasDateOfBirth = true;
            insuredEntity.Participant.DateOfBirth = _updaterValueHelper.GetNullableDateTime(command.FieldValue);
            var issueStateCode = insuredEntity.Policy.IssueStateCode;
            var juvenileMaxAge = policyProductLimitator.GetJuvenileMaxAge(issueStateCode);
            // Effective age is computed with the configured age calculation method after the new
            // date is stored and before Age is cleared. Example: with a juvenile maximum of 17, an
            // effective age of 17 resets UwClass to Standard, while 18 leaves it unchanged.
            if (insuredEntity.EffectiveAge(_currentInformationService.GetAgeCalculationMethod(), _dateTool) <= juvenileMaxAge)
            {
                insuredEntity.UwClass = UnderwritingClassType.Standard;
            }
            insuredEntity.Participant.Age = null;
        }

        /// <summary>
        /// Every coverage has its age rules rerun; only the first coverage whose age rules make an
        /// adjustment raises a notification, once the loop ends. When none does, the inner task is
        /// null, so callers must allow for null.
        /// </summary>
        private async Task<Task<Response>> AgeOrBirthdateAdjustAndNotify(Insured insuredToUpdate, UpdateInsuredCommand command)
        {
            // Kept as a delegate so the notification is sent only after every coverage has been
            // adjusted; each foreach iteration has its own variable, so the closure keeps the
            // coverage that was chosen.
            Func<Task<Response>> notify = null;
            foreach (var insuredCoverage in insuredToUpdate.InsuredCoverages)
            {
                var adjustmentMessages =
                    await
                        _adjustmentHelper.AdjustEntityAsync(insuredCoverage.Coverage, EntityType.Coverage,
                            _adjustmentRulesProvider.GetInsuredAgeAdjustmentRules());

                if (notify == null && adjustmentMessages.HasAdjustments())
                {
                    // The initializer is evaluated only when the delegate runs after the loop, so
                    // FieldValue holds the coverage duration after all coverages were adjusted.
                    notify = () => _mediator.NotifyAsync(new CoverageFieldChangedNotification
                    {
                        EntityId = insuredCoverage.CoverageId,
                        PolicyId = command.PolicyId,
                        FieldName = "CoverageEarlyExpiryDuration",
                        FieldValue = insuredCoverage.Coverage.CoverageDuration,
                        ConnectionId = command.ConnectionId,
                        Coverage = insuredCoverage.Coverage,
                        AdjustmentMessages = adjustmentMessages
                    });
                }
            }
            return notify == null ? null : notify();
        }

        /// <summary>
        /// Resolves the helper from the kernel at call time and returns the policy it gives back.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
