/*
 * Handles a command that builds a coverage model from a coverage configuration for a given policy.
 * It copies the configuration's fields onto a new coverage. It then sends
 * CreateCaseTransactionsFromConfigurationAddToCoverageCommand through the mediator, so case
 * transactions are created from the same configuration and added to that coverage. On success the
 * response carries the coverage that the inner command returned. On error it carries the locally
 * built coverage along with the inner command's messages.
 */
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.CaseTransactions.Commands;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Extensions;

namespace FendeVan.Core.Workflows.Coverages.Commands
{
    public class CreateCoverageFromConfigurationCommand : IAsyncRequest<CreateCoverageFromConfigurationCommandResponse>
    {
        public int PolicyId { get; set; }
        /// <summary>
        /// Must be set, because the handler reads its fields without a null check.
        /// </summary>
        public CoverageConfiguration CoverageConfiguration { get; set; }
    }

    public class CreateCoverageFromConfigurationCommandHandler : IAsyncRequestHandler<
        CreateCoverageFromConfigurationCommand, CreateCoverageFromConfigurationCommandResponse>
    {
        private readonly IMediator _mediator;
        public CreateCoverageFromConfigurationCommandHandler(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Some fields map across different names: PremiumIncrease takes DeathBenefitPctInc and
        /// MaturityBenefitOption takes MaturityDuration.
        /// </summary>
        [Logging]
        public virtual async Task<CreateCoverageFromConfigurationCommandResponse> HandleAsync(
            CreateCoverageFromConfigurationCommand command)
        {
            // Create coverage
            var commandResponse = new CreateCoverageFromConfigurationCommandResponse
            {
                Coverage = new Models.Coverage
                {
                    PolicyId = command.PolicyId,
                    ProductCode = command.CoverageConfiguration.CoverageProductCode,
                    CoverageType = command.CoverageConfiguration.CoverageType,
                    CoverageLivesType = command.CoverageConfiguration.CoverageLivesType,
                    RenewalProtectionBenefit = command.CoverageConfiguration.RenewalProtectionBenefit,
                    ShortName = command.CoverageConfiguration.ShortName,
                    LevelTermPeriod = command.CoverageConfiguration.LevelTermPeriod,
                    InitialGuaranteedPremiumPeriod = command.CoverageConfiguration.InitialGuaranteedPremiumPeriod,
                    PremiumIncrease = command.CoverageConfiguration.DeathBenefitPctInc,
                    MaturityBenefitOption = command.CoverageConfiguration.MaturityDuration
                }
            };

                // The freshly built coverage is passed in, so the inner command adds its
                // transactions to this coverage and not to a stored one.
                var createTransactionsFromConfigurationAddToCoverageCommandResponse =
                await _mediator.RequestAsync(new CreateCaseTransactionsFromConfigurationAddToCoverageCommand
                {
                    CoverageConfiguration = command.CoverageConfiguration,
                    Coverage = commandResponse.Coverage
                });

            // On error the inner messages are copied into this response, and the coverage returned
            // is the one built above.
            if (createTransactionsFromConfigurationAddToCoverageCommandResponse.HasError())
            {
                commandResponse.Messages.AddRange(createTransactionsFromConfigurationAddToCoverageCommandResponse.Data.Messages);
                return commandResponse;
            }

            // Replaced by the inner command's coverage, so callers see the version that has its
            // case transactions added.
            commandResponse.Coverage = createTransactionsFromConfigurationAddToCoverageCommandResponse.Data.Coverage;

            return commandResponse;
        }
    }

    /// <summary>
    /// Messages come from CommandResponse, and this is where the error path adds the inner
    /// command's messages.
    /// </summary>
    public class CreateCoverageFromConfigurationCommandResponse : CommandResponse
    {
        public Models.Coverage Coverage { get; set; }
    }
}
