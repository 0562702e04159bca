/*
 * Gathers what the plan design screen of a policy needs by sending a sequence of mediator requests
 * for one PolicyId. It loads the policy and its limits and maps both into the response with
 * AutoMapper's static Mapper. It runs the illustration only when the blocking-calculation
 * validation passes, then reads whether the report may be viewed. Each request is awaited before
 * the next one starts.
 */
using System;
using System.Threading.Tasks;
using AutoMapper;
using Common.Logging;
using FluentValidation;
using FendeVan.Core.Infrastructure.Interceptors;
using ShortBus;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Reports.Queries;
using FendeVan.Core.Workflows.Validation.Commands;
using FendeVan.Core.Workflows.Validation.Queries;
namespace FendeVan.Core.Workflows.Navigations.Commands.TalbeRio
{
    public class PlanDesignNavigationCommandHandler :
        IAsyncRequestHandler<PlanDesignNavigationCommand, PlanDesignNavigationCommandResponse>
    {
        readonly IMediator mediator;
        readonly ILog log = LogManager.GetCurrentClassLogger();

        public PlanDesignNavigationCommandHandler(IMediator mediator)
        {
            this.mediator = mediator;
        }

        [Logging]
        public virtual async Task<PlanDesignNavigationCommandResponse> HandleAsync(PlanDesignNavigationCommand command)
        {

            var planDesignNavigationCommandResponse = new PlanDesignNavigationCommandResponse();

            var caseQueryResponse = 
                await mediator.RequestAsync(new PolicyQuery { PolicyId = command.PolicyId });

            var policyLimitQueryResponse =
                await mediator.RequestAsync(new PolicyLimitQuery { PolicyId = command.PolicyId });

            planDesignNavigationCommandResponse.PortfolioInformation = 
                Mapper.Map<PolicyQueryResponse, Workflows.Portfolios.Common.PortfolioInformation>(caseQueryResponse.Data);
            planDesignNavigationCommandResponse.PolicyLimitInformation = Mapper.Map<PolicyLimitQueryResponse, Workflows.Policies.Common.PolicyLimitInformation>(policyLimitQueryResponse.Data);

            
            // The illustration command's response is discarded, and only the validation result
            // decides whether it runs.
            var validateBlockingCalcCaseTransactionsCommandResponse =
                await mediator.RequestAsync(new ValidatePolicyBlockingCalcCommand { PolicyId = command.PolicyId });
            if (validateBlockingCalcCaseTransactionsCommandResponse.Data.IsValid)
                await mediator.RequestAsync(new RunIllustrationCommand { PolicyId = command.PolicyId });

            // Queried after the optional illustration run, so the status is read once that run has
            // happened or been skipped.
            var reportViewingStatusQueryResponse =
                await mediator.RequestAsync(new ReportViewingStatusQuery { PolicyId = command.PolicyId });

            // Messages carried by the inner responses are not copied onto this response, so only
            // the mapped data and this flag are filled in.
            planDesignNavigationCommandResponse.EnableReport = reportViewingStatusQueryResponse.Data.IsEnabled;

            return planDesignNavigationCommandResponse;

        }

    }
}
