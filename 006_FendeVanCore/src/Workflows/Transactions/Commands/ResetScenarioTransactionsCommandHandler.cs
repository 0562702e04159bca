/*
 * Rebuilds the transactions of a policy's scenario through mediator requests. It first awaits
 * DeleteAllTransactionsCommand for the policy and transaction parent, so the rebuild cannot be
 * wiped by a late delete. Then, for each annuity on the policy, it starts a wizard reset and a
 * graph option reset, and an allocation update for each of the three fund-class blocks the annuity
 * actually has. The product configuration is read once, and its first insured's first annuity
 * supplies the default allocation types for every annuity. All tasks for one annuity are awaited
 * together before the next annuity starts, so annuities are processed one after another.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Annuities.Commands;
using FendeVan.Core.Workflows.FundClassAssetAllocations.Commands;
using FendeVan.Core.Workflows.FundClassAssetAllocations.Queries;
using FendeVan.Core.Workflows.Graphs.Commands;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    /// <summary>
    /// Handles the resetting of the Scenario transactions based on the PolicyId and the TransactionParent.
    /// </summary>
    public class ResetScenarioTransactionsCommandHandler : IAsyncRequestHandler<ResetScenarioTransactionsCommand, CommandResponse>
    {
        /// <summary>
        /// Source of the policy product configuration whose fund-class defaults are applied to
        /// every block.
        /// </summary>
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public ResetScenarioTransactionsCommandHandler(IMediator mediator, ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory)
        {
            _mediator = mediator;
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public async Task<CommandResponse> HandleAsync(ResetScenarioTransactionsCommand command)
        {
            // The context is used here only to read the policy's annuities; every change is made
            // through mediator requests.
            var dbContext = _dbContextFactory.Get();

            // Delete all the current transactions.
            await _mediator.RequestAsync(new DeleteAllTransactionsCommand { PolicyId = command.PolicyId, TransactionParent = command.TransactionParent });

            // First() throws when the configuration has no insureds. Only this first annuity
            // configuration is consulted, even when the policy holds several annuities.
            var annuityConfig = _currentInformationService.GetPolicyProductConfiguration().InitializeInsuredsList.First().AnnuitiesList
                .FirstOrDefault();

            // Get the Scenario Annuities (we are expecting only 1 when the transaction parent is a scenario)
            var annuities = await dbContext.Annuities.Where(a => a.PolicyId == command.PolicyId).ToListAsync();

            // Iterate through the annuities of the policy
            foreach (var annuity in annuities)
            {
                // A fresh list per annuity, so each WhenAll below waits only for that annuity's
                // work.
                var tasks = new List<Task>();

                // This will generate the initial set of transactions and the adds the net premium transaction
                // There will never be a case where the transactions (or the quotes) will already be generated
                var annuityTask = _mediator.RequestAsync(new ResetAnnuityForWizardCommand { AnnuityId = annuity.AnnuityId });

                // The reset is started and not awaited here, so it can overlap with the fund-class
                // query below.
                tasks.Add(annuityTask);

                // Add the default transactions ( i.e. Payments, Payouts, Rider Chagres, and Illustrated Credits)
                // Payout Adjustments & Withdrawals will be generated later based on if the user selects a specific payout option or selects a withdrawal type
                // Update all the graph options
                var graphOptionTask = _mediator.RequestAsync(new ResetAllGraphGraphOptionCommand { AnnuityId = annuity.AnnuityId });
                // The graph option reset runs alongside the annuity reset; neither waits for the
                // other.
                tasks.Add(graphOptionTask);

                // Because we are creating a new brand transactions we need to update the Fund Class Allocation blocking id.
                // This will allow the user to update the percentages based on the retain amounts

                // Get all the current fund class assets (We are expecting to get only Block 1 fund classes)
                var fundClassAssetAllocations = await _mediator.RequestAsync(
                    new RetrieveFundClassAssetAllocationsFromAnnuityQuery
                    {
                        AnnuityId = annuity.AnnuityId
                    });

                // Reset the block 1 fund class (if it does have a fund class)
                if (fundClassAssetAllocations.Data.InvestmentFundClassInformation != null)
                {
                    // Id, type and allocation id are copied from the current block 1 data, so only
                    // the allocation type changes. The type is taken from the first
                    // InvestmentClass fund class in the configuration and its first allocation
                    // entry. First() throws when the configuration has no such class or the class
                    // has no allocations.
                    var investmentFundClassTask = _mediator.RequestAsync(new UpdateFundClassAssetAllocationCommand
                    {
                        PolicyId = command.PolicyId,
                        FundClassAssetAllocationInformation = new FundClassAssetAllocationInformation
                        {
                            FundClassId = fundClassAssetAllocations.Data.InvestmentFundClassInformation
                                .FundClassId,
                            FundClassType = fundClassAssetAllocations.Data.InvestmentFundClassInformation
                                .FundClassType,
                            FundClassAssetAllocationId = fundClassAssetAllocations.Data.InvestmentFundClassInformation
                                .FundClassAssetAllocationId,
                            FundClassAssetAllocationType = annuityConfig.FundClassesList
                                .Where(
                                    x =>
                                        x.FundClassType == FendeVan.Core.Models.Constants.FundClassType.InvestmentClass)
                                .First()
                                .FundClassAssetAllocationsList.First()
                                .FundClassAssetAllocationType
                        }
                    });

                    // Added only when block 1 exists, so an annuity without it gets no investment
                    // update.
                    tasks.Add(investmentFundClassTask);
                }

                // Reset the block 2 fund class (if it does have a fund class)
                if (fundClassAssetAllocations.Data.EstateFundClassInformation != null)
                {
                    // Same reset for block 2: the allocation type comes from the first EstateClass
                    // entry in the configuration.
                    var estateFundClassTask = _mediator.RequestAsync(new UpdateFundClassAssetAllocationCommand
                    {
                        PolicyId = command.PolicyId,
                        FundClassAssetAllocationInformation = new FundClassAssetAllocationInformation
                        {
                            FundClassId = fundClassAssetAllocations.Data.EstateFundClassInformation.FundClassId,
                            FundClassType =
                                fundClassAssetAllocations.Data.EstateFundClassInformation.FundClassType,
                            FundClassAssetAllocationId = fundClassAssetAllocations.Data.EstateFundClassInformation.FundClassAssetAllocationId,
                            FundClassAssetAllocationType = annuityConfig.FundClassesList
                                .Where(
                                    x =>
                                        x.FundClassType == FendeVan.Core.Models.Constants.FundClassType.EstateClass)
                                .First()
                                .FundClassAssetAllocationsList.First()
                                .FundClassAssetAllocationType
                        }
                    });

                    // Added only when block 2 is present.
                    tasks.Add(estateFundClassTask);
                }

                // Reset the block 3 fund class (if it does have a fund class)
                if (fundClassAssetAllocations.Data.IncomeFundClassInformation != null)
                {
                    // Same reset for block 3, using the first IncomeClass entry in the
                    // configuration.
                    var incomeFundClassTask = _mediator.RequestAsync(new UpdateFundClassAssetAllocationCommand
                    {
                        PolicyId = command.PolicyId,
                        FundClassAssetAllocationInformation = new FundClassAssetAllocationInformation
                        {
                            FundClassId = fundClassAssetAllocations.Data.IncomeFundClassInformation.FundClassId,
                            FundClassType =
                                fundClassAssetAllocations.Data.IncomeFundClassInformation.FundClassType,
                            FundClassAssetAllocationId = fundClassAssetAllocations.Data.IncomeFundClassInformation.FundClassAssetAllocationId,
                            FundClassAssetAllocationType = annuityConfig.FundClassesList
                                .Where(
                                    x =>
                                        x.FundClassType == FendeVan.Core.Models.Constants.FundClassType.IncomeClass)
                                .First()
                                .FundClassAssetAllocationsList.First()
                                .FundClassAssetAllocationType
                        }
                    });

                    // Added only when block 3 is present; an annuity with no blocks waits only on
                    // the annuity and graph tasks.
                    tasks.Add(incomeFundClassTask);
                }

                // If any task faults, WhenAll rethrows. The handler then exits and the remaining
                // annuities are not reset, although the earlier delete has already run.
                await Task.WhenAll(tasks);
            }

            // A policy with no annuities still has its transactions deleted and then returns this
            // empty response.
            return new CommandResponse();
        }
    }
}
