/*
 * Handles the plan-design navigation command. It fetches the policy and its limits through the
 * mediator in parallel and maps them into the response. It then reads transaction flags and a
 * count from the system-schema database context. Any base navigation information already
 * registered in the kernel is passed to the mapping together with the policy data. A post helper
 * resolved from the kernel, when one is bound, runs last with the same context and response, so it
 * sees the completed withdrawal, loan and count fields.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Navigations.Helpers;
using FendeVan.Core.Workflows.Policies.Common;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Validation.Queries;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;
using Task = System.Threading.Tasks.Task;

namespace FendeVan.Core.Workflows.Navigations.Commands
{
    [Bind]
    public class PlanDesignNavigationCommandHandler : IAsyncRequestHandler<PlanDesignNavigationCommand, PlanDesignNavigationCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;

        public PlanDesignNavigationCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }


        [Logging]
        public virtual async Task<PlanDesignNavigationCommandResponse> HandleAsync(PlanDesignNavigationCommand command)
        {
            // The same context instance is passed to SetWithdrawalsAndLoans and to the post
            // helper, so both read through it.
            var dbContext = _dbContextFactory.Get(SchemaName.System);

            // Both requests start before either is awaited, so they run at the same time; awaiting
            // WhenAll rethrows a failure from either one, and mapping is then never reached.
            var policyQueryResponse = _mediator.RequestAsync(new PolicyQuery { PolicyId = command.PolicyId });
            var policyLimitQueryResponse = _mediator.RequestAsync(new PolicyLimitQuery { PolicyId = command.PolicyId });
            await Task.WhenAll(policyQueryResponse, policyLimitQueryResponse);

            // Goes to the mapping as its second argument together with the policy data; it may be
            // null when nothing is bound.
            var preExistingPlanDesignNavigationInformation = _fendeVanKernel.TryGet<BasePlanDesignNavigationCommandInformation>();

            var response = new PlanDesignNavigationCommandResponse
            {
                PlanDesignNavigationInformation = AutoMapperHelper.Map<BasePlanDesignNavigationCommandInformation>(policyQueryResponse.Result.Data, preExistingPlanDesignNavigationInformation),
                PolicyLimitInformation = Mapper.Map<PolicyLimitQueryResponse, PolicyLimitInformation>(policyLimitQueryResponse.Result.Data),
                EnableReport = true
            };

            // Runs after mapping, so the database-derived values replace whatever the mapped
            // policy data put in those three fields.
            await SetWithdrawalsAndLoans(response.PlanDesignNavigationInformation, dbContext, command.PolicyId);

            await ExecutePostHelper(dbContext, response);

            return response;
        }

        private async Task ExecutePostHelper(IFendeVanDbContext dbContext, PlanDesignNavigationCommandResponse response)
        {
            // Optional extension point: if the kernel resolves no helper, the response is returned
            // as built above.
            var postHelper = _fendeVanKernel.TryGet<IPostPlanDesignNavigationCommandHelper>();
            if (postHelper != null)
            {
                await postHelper.Execute(dbContext, response);
            }
        }

        /// <summary>
        /// Writes into the passed object and returns that same instance; each of the three
        /// statements issues its own query, one after another, on the given context.
        /// </summary>
        public async Task<BasePlanDesignNavigationCommandInformation> SetWithdrawalsAndLoans(BasePlanDesignNavigationCommandInformation information, IFendeVanDbContext dbContext, int policyId)
        {
            information.HasWithdrawals = await dbContext.Transactions.AnyAsync(p => p.PolicyId == policyId && p.TransactionType == TransactionType.Withdrawal);
            information.HasLoans = await dbContext.Transactions.AnyAsync(p => p.PolicyId == policyId && p.TransactionType == TransactionType.Loan);
            // Count runs synchronously, unlike the two checks above. Tax-rate rows are excluded,
            // so a policy with two withdrawals and one tax-rate row reports 2.
            information.NumberOfTransactions = dbContext.Transactions.Count(p => p.PolicyId == policyId && p.TransactionType != TransactionType.TaxRate);
            return information;
        }
    }
}
