/*
 * Decides whether a policy's case is valid for reporting and reports the answer in IsValid. The
 * policy must first pass IValidatePolicyHelper. Then, if calculation is not disabled in
 * configuration and the current agent has a role with the Run Calc permission, a full illustration
 * run decides the result. Otherwise the stored CalcResultsAreUpToDate flag on the policy row
 * decides it.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using ShortBus;
using System;
using System.Configuration;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Reports.Commands.TalbeRio
{
    public class ReportSaveAndRunCalcOnValidCaseCommandHandler:IAsyncRequestHandler<ReportSaveAndRunCalcOnValidCaseCommand,ReportSaveAndRunCalcOnValidCaseCommandResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public ReportSaveAndRunCalcOnValidCaseCommandHandler(IFendeVanKernel fendeVanKernel, IMediator mediator, 
            ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory)
        {
            _fendeVanKernel = fendeVanKernel;
            _mediator = mediator;
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<ReportSaveAndRunCalcOnValidCaseCommandResponse> HandleAsync(ReportSaveAndRunCalcOnValidCaseCommand command)
        {
            var response = new ReportSaveAndRunCalcOnValidCaseCommandResponse();
            // A policy that fails validation returns the response without IsValid being set here.
            if (!(await _fendeVanKernel.Get<IValidatePolicyHelper>().ValidatePolicy(command.PolicyId)).IsValid)
            {
                return response;
            }
            var currentAgentInformation = await _currentInformationService.GetCurrentAgent();
            //If the agent has Run Calc permission Run Calc
            if (!Convert.ToBoolean(ConfigurationManager.AppSettings["DisableCalc"]))
            {
                // One permission named exactly Run Calc in any of the agent's roles is enough.
                if (currentAgentInformation.Roles.Find(role => role.Permissions.Any(p => p.Name == "Run Calc")) != null)
                {
                    Response<RunIllustrationAndValidateFullCaseCommandResponse> runIllustrationAndValidateFullCaseResponse = await _mediator.RequestAsync(new RunIllustrationAndValidateFullCaseCommand { PolicyId = command.PolicyId, GenerateMultipleScenarios = true });
                    // Any exception or any returned message, whatever its severity, counts as
                    // failure. IsValid becomes true only on a clean run, without reading the
                    // stored flag.
                    if (runIllustrationAndValidateFullCaseResponse.HasException() || (runIllustrationAndValidateFullCaseResponse.Data.Messages != null && runIllustrationAndValidateFullCaseResponse.Data.Messages.Any()))
                    {
                        return response;
                    }
                    response.IsValid = true;
                    return response;
                }
            }
            // Reached when calculation is disabled or the agent lacks the permission; a missing
            // policy row also gives false.
            var dbContext = _dbContextFactory.Get();
            response.IsValid = await dbContext.Policies.AnyAsync(p => p.PolicyId == command.PolicyId && p.CalcResultsAreUpToDate);
            return response;
        }
    }
}
