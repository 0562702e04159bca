/*
 * Builds a new, unsaved insured for a policy from the product's insured configuration section. It
 * reads the policy's insured counter so it can name the new insured by position, then fills the
 * participant and insured fields from configured defaults. If the configuration has no insured
 * section, a blank insured is returned without reading the counter or calling the resource tool.
 */
using System.Threading.Tasks;
using FendeVan.Core.Engines.Configuration;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Insureds.Helpers
{
    [Bind]
    public class CreateInsuredWithDefaultValuesHelper : ICreateInsuredWithDefaultValuesHelper
    {
        private readonly IPolicyProductConfigurationFactory _policyProductConfigurationFactory;
        private readonly IIllustrationResourceTool _illustrationResourceTool;
        private readonly IPolicyCountersHelper _policyCountersHelper;

        public CreateInsuredWithDefaultValuesHelper(
            IPolicyProductConfigurationFactory policyProductConfigurationFactory,
            IIllustrationResourceTool illustrationResourceTool,
            IPolicyCountersHelper policyCountersHelper)
        {
            _policyProductConfigurationFactory = policyProductConfigurationFactory;
            _illustrationResourceTool = illustrationResourceTool;
            _policyCountersHelper = policyCountersHelper;
        }

        public async Task<Insured> CreateInsuredWithDefaultValues(Policy policy, bool hasToBeIncremented)
        {
            var policyProductConfiguration = _policyProductConfigurationFactory.
                GetInstance<InsuredConfiguration>();

            // Without an insured section there are no defaults, so the returned Insured has no
            // policy id and no participant.
            if (!policyProductConfiguration.HasConfigurationSection()) return new Insured();

            // The generated name below uses this counter plus one, so a counter of 2 asks for the
            // name for position 3.
            var currentCount =
                await _policyCountersHelper.GetInsuredsCounter(policy.PolicyId, null);

            var policyInsuredFirstName
                = _illustrationResourceTool.GenerateInsuredFirstName(currentCount + 1, policy.PolicyProductCode);

            var insuredConfiguration = policyProductConfiguration.GetConfigurationSection();

            // The participant starts without a birth date, so HasDateOfBirth is false and the age
            // comes straight from configuration. The last name is an empty string rather than
            // null.
            var participant = new Participant
            {
                PortfolioId = policy.PortfolioId,
                FirstName = policyInsuredFirstName,
                LastName = string.Empty,
                DateOfBirth = null,
                HasDateOfBirth = false,
                Age = insuredConfiguration.Age,
                Gender = insuredConfiguration.Gender,
            };

            // BasedOnSpouseAge stays null and no insured id is assigned; every underwriting and
            // ownership field is copied from configuration.
            return new Insured
            {
                PolicyId = policy.PolicyId,
                TobaccoUse = insuredConfiguration.TobaccoUse,
                UwClass = insuredConfiguration.UnderwritingClass,
                InsuredType = insuredConfiguration.InsuredType,
                PermFlatExtra = insuredConfiguration.PermFlatExtra,
                TempFlatExtra = insuredConfiguration.TempFlatExtra,
                TempFlatExtraDuration = insuredConfiguration.TempFlatExtraDuration,
                InsuredHasRating = insuredConfiguration.InsuredHasRating,
                PermTableRating = insuredConfiguration.PermTableRating,
                IsOwner = insuredConfiguration.IsOwner,
                IsJointOwner = insuredConfiguration.IsJointOwner,
                BasedOnSpouseAge = null,
                Participant = participant
            };
        }
    }
}
