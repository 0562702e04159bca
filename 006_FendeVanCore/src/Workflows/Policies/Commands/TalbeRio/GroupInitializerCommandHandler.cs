/*
 * Fills a new policy with the insureds and annuities listed in its product configuration. For each
 * configured insured, it asks the mediator to build the insured and optionally overlays client
 * data. It then builds each of that insured's annuities, links each one through an InsuredAnnuity
 * join, and gives it a graph. The handler only builds and links objects in memory on the policy
 * passed in. The returned policy carries them on to the caller.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Annuities.Commands;
using FendeVan.Core.Workflows.Annuities.Helpers;
using FendeVan.Core.Workflows.Annuities.Queries;
using FendeVan.Core.Workflows.Insureds.Commands;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.Insureds.Queries;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Common.Responses;
using log4net;
using ShortBus;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Graphs.Commands;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Policies.Commands.TalbeRio
{
    [Bind("TalbeRio")]
    public class GroupInitializerCommandHandler : IAsyncRequestHandler<GroupInitializerCommand, GroupInitializerCommandResponse>
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IIllustrationResourceTool _illustrationResourceTool;
        private readonly IOverrideInsuredHelper _overrideInsuredHelper;
        private readonly IMediator _mediator;
        private readonly IDateTool _dateTool;
        private readonly IPolicyCountersHelper _policyCountersHelper;

        public GroupInitializerCommandHandler(IMediator mediator,
            IIllustrationResourceTool illustrationResourceTool,
            IDateTool dateTool,
            IOverrideInsuredHelper overrideInsuredHelper,
            IPolicyCountersHelper policyCountersHelper)
        {
            _mediator = mediator;
            _illustrationResourceTool = illustrationResourceTool;
            _overrideInsuredHelper = overrideInsuredHelper;
            _dateTool = dateTool;
            _policyCountersHelper = policyCountersHelper;
        }

        /// <summary>
        /// Changes command.Policy in place and returns the same instance. An insured that fails to
        /// build is silently skipped, but a failing annuity throws and aborts the loop, leaving the
        /// policy partly filled.
        /// </summary>
        public async Task<GroupInitializerCommandResponse> HandleAsync(GroupInitializerCommand command)
        {
            var policy = command.Policy;
            var policyProductConfiguration = command.PolicyProductConfiguration;

            // The configuration's payment mode overwrites whatever the policy already had.
            policy.PaymentMode = policyProductConfiguration.PaymentMode;

            foreach (var insured in policyProductConfiguration.InitializeInsuredsList)
            {
                var insuredEntity = await CreateInsuredEntity(insured, policy);

                if (insuredEntity != null)
                {

                    // Client overrides apply only when client data came with the command, and they
                    // run before this insured's annuities are built.
                    if (command.ClientInformation != null)
                    {
                        _overrideInsuredHelper.Override(insuredEntity, command.ClientInformation, command.PolicyProduct, policyProductConfiguration);
                    }

                    foreach (var annuityConfiguration in insured.AnnuitiesList)
                    {

                        var annuity = await CreateAnnuityEntity(annuityConfiguration, policy);
                        // The same annuity ends up reachable both from the insured's join list
                        // and, further down, from policy.Annuities.
                        insuredEntity.InsuredAnnuities.Add(CreateInsuredAnnuity(annuity, insuredEntity));
                        // Each annuity gets exactly one graph created for it, added to the
                        // annuity's Graphs collection.
                        var response = await _mediator.RequestAsync<CreateGraphForAnnuityCommandResponse>(new CreateGraphForAnnuityCommand
                        {
                            Annuity = annuity
                        });
                        annuity.Graphs.Add(response.Data.Graph);
                        policy.Annuities.Add(annuity);
                    }

                    // The insured is attached to the policy only after all of its annuities have
                    // been linked.
                    policy.Insureds.Add(insuredEntity);
                }
            }

            return new GroupInitializerCommandResponse
            {
                Policy = policy
            };
        }

        /// <summary>
        /// Returns null instead of throwing when the create command reports an error; the caller
        /// skips that insured.
        /// </summary>
        private async Task<Insured> CreateInsuredEntity(InsuredConfiguration insuredConfiguration, Policy policy)
        {
            // The name index is the current counter plus one. A counter of 2, for example, gives
            // the new insured the generated name for position 3. The counter is read again for
            // every insured.
            var numberOfInsureds = await _policyCountersHelper.GetInsuredsCounter(policy.PolicyId);

            var createInsuredResponse = await _mediator.RequestAsync<CreateInsuredFromConfigurationCommandResponse>
                (new CreateInsuredFromConfigurationCommand
                {
                    PolicyId = policy.PolicyId,
                    InsuredFirstName = _illustrationResourceTool.GenerateInsuredFirstName(numberOfInsureds+1, policy.PolicyProductCode),
                    InsuredConfiguration = insuredConfiguration
                });

            var insured = !createInsuredResponse.HasError() ? createInsuredResponse.Data.Insured : null;

            if (insured != null)
            {
                // Ties the insured's participant to the same portfolio as the policy.
                insured.Participant.Portfolio = policy.Portfolio;
            }

            return insured;
        }

        /// <summary>
        /// Unlike insured creation, an error here throws, with the response's exception as the
        /// inner exception.
        /// </summary>
        private async Task<Annuity> CreateAnnuityEntity(AnnuityConfiguration annuityConfiguration, Policy policy)
        {
            var createAnnuityResponse = await _mediator.RequestAsync<CreateAnnuityFromConfigurationCommandResponse>(new CreateAnnuityFromConfigurationCommand
            {
                PolicyId = policy.PolicyId,
                AnnuityConfiguration = annuityConfiguration
            });

            if (!createAnnuityResponse.HasError())
            {
                var annuity = createAnnuityResponse.Data.Annuity;
                // Sets the back-reference to the owning policy; the caller separately adds the
                // annuity to policy.Annuities.
                annuity.Policy = policy;
                return annuity;
            }
            else
            {
                throw new Exception("Error getting annuity from configuration.", createAnnuityResponse.Exception);
            }
        }

        /// <summary>
        /// Both the navigation properties and the key ids are set on the join object. It is added
        /// only to the insured's collection, by the caller.
        /// </summary>
        private InsuredAnnuity CreateInsuredAnnuity(Annuity annuity, Insured insured)
        {
            var insuredAnnuity = new InsuredAnnuity
            {
                Annuity = annuity,
                AnnuityId = annuity.AnnuityId,
                Insured = insured,
                InsuredId = insured.InsuredId
            };
            return insuredAnnuity;
        }
    }
}
