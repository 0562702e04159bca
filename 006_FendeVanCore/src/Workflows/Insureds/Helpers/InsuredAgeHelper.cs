/*
 * Computes insured ages. Effective issue age takes a policy's first insured and asks for its
 * effective age under the current calculation method; when only an id is given, the policy is
 * first loaded from the illustration schema. Retained age either returns the stored age or derives
 * one from the birth date.
 */
using System;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.Insureds.Helpers.Information;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;

namespace FendeVan.Core.Workflows.Insureds.Helpers
{
    [Bind]
    public class InsuredAgeHelper : IInsuredAgeHelper
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IDateTool _dateTool;
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;
        private readonly IDateTimeHelper _dateTimeHelper;

        public InsuredAgeHelper(
            ICurrentInformationService currentInformationService,
            IDateTool dateTool,
            IFendeVanDbContextFactory fendeVanDbContextFactory,
            IDateTimeHelper dateTimeHelper)
        {
            _currentInformationService = currentInformationService;
            _dateTool = dateTool;
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
            _dateTimeHelper = dateTimeHelper;
        }

        public int GetEffectiveIssueAge(Policy policy)
        {
            // Only the first insured counts. A policy with no insureds, or an insured whose
            // effective age is null, yields 0.
            var insured = policy.Insureds.FirstOrDefault();
            if (insured == null)
                return 0;

            return insured.EffectiveAge(
                _currentInformationService.GetAgeCalculationMethod(),
                _dateTool).GetValueOrDefault();
        }

        public int GetEffectiveIssueAge(int policyId)
        {
            // An unknown policy id also yields 0, so callers cannot tell a missing policy from an
            // age of 0.
            var policy = _fendeVanDbContextFactory.Get(SchemaName.Illustration)
                .Policies.FirstOrDefault(p => p.PolicyId == policyId);

            if (policy == null)
                return 0;

            return GetEffectiveIssueAge(policy);
        }

        public int GetRetainedAge(InsuredRetainedAgeInformation insuredRetainedAgeInformation)
        {
            // A missing birth date falls back to now and a missing effective date to today; these
            // defaults only matter when HasDateOfBirth is true.
            var birthDate = insuredRetainedAgeInformation.DateOfBirth ?? _dateTimeHelper.GetNow();
            
            var effectiveDate = insuredRetainedAgeInformation.EffectiveDate ?? DateTime.Today;

            // HasDateOfBirth, not whether DateOfBirth is set, decides the branch: when it is false
            // the stored Age is returned, and a null Age becomes 0.
            if (!insuredRetainedAgeInformation.HasDateOfBirth)
                return insuredRetainedAgeInformation.Age.GetValueOrDefault();

            var age = _dateTool.GetAge(insuredRetainedAgeInformation.AgeCalculationMethod,
                birthDate, effectiveDate);

            return age;
        }
    }
}
