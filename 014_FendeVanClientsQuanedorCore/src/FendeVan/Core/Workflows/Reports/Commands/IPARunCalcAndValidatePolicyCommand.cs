/*
 * Validates a policy and then decides whether a fresh calculation sets the result. The handler
 * loads the policy and validates it through the mediator; an invalid policy returns at once with
 * IsValid left false. For a valid policy, calculation runs when the DisableCalc app setting is not
 * true and any of the agent's roles holds the Run Calc permission; IsValid then comes from the
 * illustration-and-validate command. Otherwise IsValid copies CalcResultsAreAvailable from the
 * policy loaded at the start, so earlier results are used without recalculating.
 */
using ShortBus;
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Extensions;
using static FendeVan.Shared.Infrastructure.Extensions.ResponseExtensions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands;
using FendeVan.Core.Workflows.Policies.Commands;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class IPARunCalcAndValidatePolicyCommand : IAsyncRequest<IPARunCalcAndValidatePolicyCommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
    }

    public class IPARunCalcAndValidatePolicyCommandHandler : IAsyncRequestHandler<IPARunCalcAndValidatePolicyCommand, IPARunCalcAndValidatePolicyCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;

        public IPARunCalcAndValidatePolicyCommandHandler(IMediator mediator,
                                                        ICurrentInformationService currentInformationService)
        {
            _mediator = mediator;
            _currentInformationService = currentInformationService;
        }

        public async Task<IPARunCalcAndValidatePolicyCommandResponse> HandleAsync(IPARunCalcAndValidatePolicyCommand command)
        {
            IPARunCalcAndValidatePolicyCommandResponse commandResponse = new IPARunCalcAndValidatePolicyCommandResponse();

            //Vérifier si pour le projet les résultats du calcul sont à jour.
            Response<PolicyQueryResponse> caseInformation = await _mediator.RequestThrowAsync<PolicyQueryResponse>(new PolicyQuery { PolicyId = command.PolicyId });

            //Valider le projet
            Response<IPAValidatePolicyCommandResponse> validateCaseCommandResponse = await _mediator.RequestThrowAsync<IPAValidatePolicyCommandResponse>(new IPAValidatePolicyCommand { PolicyId = command.PolicyId });

            if (!validateCaseCommandResponse.Data.IsValid)
            {
                // Validation du projet erronnée.
                return commandResponse;
            }

            AgentInformation agent = await _currentInformationService.GetCurrentAgent();
            // A missing DisableCalc setting converts to false, which keeps calculation enabled,
            // while a value other than true or false makes Convert.ToBoolean throw. Find returns
            // null when no role has a permission named exactly Run Calc.
            if (!Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["DisableCalc"])
                && agent.Roles.Find(role => role.Permissions.Any(p => p.Name == "Run Calc")) != null)
            {
                //Lancer le calcul.
                Response<IPARunIllustrationAndValidateCommandResponse> runIllustrationCommandResponse = await _mediator.RequestAsync(new IPARunIllustrationAndValidateCommand { PolicyId = command.PolicyId });
                // On error, the inner messages are copied only when the inner data exists, and
                // IsValid stays false.
                if (runIllustrationCommandResponse.HasError())
                {
                    if (runIllustrationCommandResponse.Data != null)
                        commandResponse.Messages = runIllustrationCommandResponse.Data.Messages;
                    return commandResponse;
                }
                // Reached only after a successful run, so IsValid reflects the case validation
                // done together with the new calculation.
                commandResponse.IsValid = runIllustrationCommandResponse.Data.IsValidCase;
            }
            else
            {
                // L'agent n'a pas l'autorisation de faire des calculs, nous allons permettre l'utilisation de l'information sans refaire les calculs
                commandResponse.IsValid = caseInformation.Data.CalcResultsAreAvailable;
                // The policy query made at the start is read only here, for agents without the
                // permission or when calculation is disabled.
                return commandResponse;
            }

            return commandResponse;
        }
    }
}
