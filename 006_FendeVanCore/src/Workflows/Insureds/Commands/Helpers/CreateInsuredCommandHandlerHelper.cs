/*
 * Builds new Insured entities for a policy, either from the product's configured insured section
 * or from caller-supplied values. Each entity's first name comes from the illustration resource
 * tool, keyed by the policy's insureds counter and product code. Neither method adds the entity to
 * a database context; the callers in this document add and save it. The default path creates the
 * insured through a mediator command and falls back to a blank Insured when there is no
 * configuration or the command fails.
 */
using System.Threading.Tasks;
using FendeVan.Core.Engines.Configuration;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    [Bind]
    public class CreateInsuredCommandHandlerHelper : ICreateInsuredCommandHandlerHelper
    {
        private readonly IMediator _mediator;
        private readonly IIllustrationResourceTool _illustrationResourceTool;
        private readonly IPolicyProductConfigurationFactory _policyProductConfigurationFactory;
        private readonly IPolicyCountersHelper _policyCountersHelper;

        public CreateInsuredCommandHandlerHelper(IMediator mediator, IIllustrationResourceTool illustrationResourceTool,
            IPolicyProductConfigurationFactory policyProductConfigurationFactory, IPolicyCountersHelper policyCountersHelper)
        {
            _illustrationResourceTool = illustrationResourceTool;
            _policyProductConfigurationFactory = policyProductConfigurationFactory;
            _mediator = mediator;
            _policyCountersHelper = policyCountersHelper;
        }

        public virtual async Task<Insured> CreateInsuredWithDefaultValues(Policy policy, bool addToInsuredsCounter)
        {
            IPolicyProductConfiguration<InsuredConfiguration> insuredConfiguration = _policyProductConfigurationFactory.GetInstance<InsuredConfiguration>();
            // Without an insured configuration section, a blank Insured is returned and the
            // insureds counter is left unchanged.
            if (!insuredConfiguration.HasConfigurationSection())
            {
                return new Insured();
            }

            // The counter is incremented before the name is generated, so the name uses the value
            // the increment returns.
            int insuredsCounter = await _policyCountersHelper.IncrementInsuredsCounter(policy.PolicyId);
            Response<CreateInsuredFromConfigurationCommandResponse> createInsuredFromConfigurationCommandResponse = await _mediator.RequestAsync(new CreateInsuredFromConfigurationCommand
            {
                PolicyId = policy.PolicyId,
                PortfolioId = policy.PortfolioId,
                InsuredFirstName = _illustrationResourceTool.GenerateInsuredFirstName(insuredsCounter, policy.PolicyProductCode),
                InsuredConfiguration = insuredConfiguration.GetConfigurationSection()
            });

            // An error response yields a blank Insured, even though the counter was already
            // advanced above.
            return createInsuredFromConfigurationCommandResponse.HasError()
                ? new Insured()
                : createInsuredFromConfigurationCommandResponse.Data.Insured;
        }

        public virtual Insured CreateInsuredWithValues(InsuredInformation insured, Policy policy)
        {
            // Unlike the default path, the name here comes from the counter value read before
            // incrementing.
            var insuredsCounter = _policyCountersHelper.GetInsuredsCounterSync(policy.PolicyId);

            var insuredParticipant = new Participant
            {
                PortfolioId = policy.PortfolioId,
                Age = insured.Age,
                FirstName = _illustrationResourceTool.GenerateInsuredFirstName(insuredsCounter, policy.PolicyProductCode)
            };

            var insuredEntity = new Insured
            {
                Participant = insuredParticipant,
                PolicyId = policy.PolicyId,
                InsuredType = insured.InsuredType
            };

            _policyCountersHelper.IncrementInsuredsCounter(policy.PolicyId);

            return insuredEntity;
        }
    }
}
