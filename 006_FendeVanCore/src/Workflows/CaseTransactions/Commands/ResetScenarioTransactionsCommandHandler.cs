/*
 * Resets a policy's scenario to its starting state. It deletes the policy's case transactions
 * under the given transaction parent. Then, for each annuity of the policy, it resets the annuity
 * and its graph options. It also sets every fund class allocation the annuity has back to the
 * first allocation type configured for that class in the current product. Annuities are handled
 * one after another, while the requests for a single annuity run concurrently and are all awaited
 * before the next annuity starts.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Annuities.Commands;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.FundClassAssetAllocations.Commands;
using FendeVan.Core.Workflows.FundClassAssetAllocations.Queries;
using FendeVan.Core.Workflows.Graphs.Commands;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    [Bind]
    public class ResetScenarioTransactionsCommandHandler : IAsyncRequestHandler<ResetScenarioTransactionsCommand, CommandResponse>
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public ResetScenarioTransactionsCommandHandler(IMediator mediator, ICurrentInformationService currentInformationService,
            IFendeVanDbContextFactory dbContextFactory)
        {
            _mediator = mediator;
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Always returns an empty CommandResponse; the responses of the reset and update requests
        /// are not inspected, so a failing request only shows up here if it throws.
        /// </summary>
        [Logging]
        public async Task<CommandResponse> HandleAsync(ResetScenarioTransactionsCommand command)
        {
            //Remove all transactions
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // The delete is awaited before the annuities are read, so none of the resets below
            // overlap with it.
            await _mediator.RequestAsync(new DeleteAllCaseTransactionsCommand()
            {
                PolicyId = command.PolicyId,
                TransactionParent = command.TransactionParent
            });

            // Default allocation types come from the first insured's first annuity configuration
            // in the current product; it is read once and reused for every annuity and every fund
            // class below.
            var annuityConfig = _currentInformationService.GetPolicyProductConfiguration().InitializeInsuredsList.First().AnnuitiesList.FirstOrDefault();

            // Annuities are read through the Common schema context; when the policy has none the
            // loop is skipped and only the transaction delete takes effect.
            var annuities = await dbContext.Annuities.Where(a => a.PolicyId == command.PolicyId).ToListAsync();


            foreach (var annuity in annuities)
            {
                // A fresh task list per annuity keeps each WhenAll limited to that annuity's own
                // requests.
                var tasks = new List<Task>();
                // Started but not awaited here, so the annuity reset runs alongside the graph
                // option reset and the allocation updates.
                var resetAnnuityCommandResponse = _mediator.RequestAsync(new ResetAnnuityCommand()
                {
                    AnnuityId = annuity.AnnuityId,
                });
                tasks.Add(resetAnnuityCommandResponse);

                tasks.Add(_mediator.RequestAsync(new ResetAllGraphGraphOptionCommand()
                {
                    AnnuityId = annuity.AnnuityId
                }));

                // This query is awaited, unlike the others, because the updates need the existing
                // fund class ids and allocation ids it returns.
                var fundClassAssetAllocations = await _mediator.RequestAsync(new RetrieveFundClassAssetAllocationsFromAnnuityQuery()
                {
                    AnnuityId = annuity.AnnuityId,
                });

                // Each fund class slot that is present gets its own update and a missing slot is
                // left as is. The new allocation type is the first allocation of the configured
                // InvestmentClass entry; First throws if the configuration has no such class or no
                // allocations for it.
                if (fundClassAssetAllocations.Data.InvestmentFundClassInformation != null)
                {
                    var updateAnnuityCommandResponseInvestmentFundClassType = _mediator.RequestAsync(new UpdateFundClassAssetAllocationCommand()
                    {
                        PolicyId = command.PolicyId,
                        FundClassAssetAllocationInformation = new FundClassAssetAllocationInformation()
                        {
                            FundClassId = fundClassAssetAllocations.Data.InvestmentFundClassInformation.FundClassId,
                            FundClassType = fundClassAssetAllocations.Data.InvestmentFundClassInformation.FundClassType,
                            FundClassAssetAllocationId = fundClassAssetAllocations.Data.InvestmentFundClassInformation.FundClassAssetAllocationId,
                            FundClassAssetAllocationType = annuityConfig.FundClassesList.First(x => x.FundClassType == FundClassType.InvestmentClass)
                            .FundClassAssetAllocationsList.First().FundClassAssetAllocationType
                        }
                    });

                    tasks.Add(updateAnnuityCommandResponseInvestmentFundClassType);
                }

                // Same update for the estate slot, using the first allocation of the configured
                // EstateClass entry.
                if (fundClassAssetAllocations.Data.EstateFundClassInformation != null)
                {
                    var updateAnnuityCommandResponseEstateFundClassType = _mediator.RequestAsync(new UpdateFundClassAssetAllocationCommand()
                    {
                        PolicyId = command.PolicyId,
                        FundClassAssetAllocationInformation = new FundClassAssetAllocationInformation()
                        {
                            FundClassId = fundClassAssetAllocations.Data.EstateFundClassInformation.FundClassId,
                            FundClassType = fundClassAssetAllocations.Data.EstateFundClassInformation.FundClassType,
                            FundClassAssetAllocationId = fundClassAssetAllocations.Data.EstateFundClassInformation.FundClassAssetAllocationId,
                            FundClassAssetAllocationType = annuityConfig.FundClassesList.First(x => x.FundClassType == FundClassType.EstateClass)
                            .FundClassAssetAllocationsList.First().FundClassAssetAllocationType
                        }
                    });

                    tasks.Add(updateAnnuityCommandResponseEstateFundClassType);
                }

                // Same update for the income slot, using the first allocation of the configured
                // IncomeClass entry.
                if (fundClassAssetAllocations.Data.IncomeFundClassInformation != null)
                {
                    var updateAnnuityCommandResponseIncomeFundClassType = _mediator.RequestAsync(new UpdateFundClassAssetAllocationCommand()
                    {
                        PolicyId = command.PolicyId,
                        FundClassAssetAllocationInformation = new FundClassAssetAllocationInformation()
                        {
                            FundClassId = fundClassAssetAllocations.Data.IncomeFundClassInformation.FundClassId,
                            FundClassType = fundClassAssetAllocations.Data.IncomeFundClassInformation.FundClassType,
                            FundClassAssetAllocationId = fundClassAssetAllocations.Data.IncomeFundClassInformation.FundClassAssetAllocationId,
                            FundClassAssetAllocationType = annuityConfig.FundClassesList.First(x => x.FundClassType == FundClassType.IncomeClass)
                            .FundClassAssetAllocationsList.First().FundClassAssetAllocationType
                        }
                    });

                    tasks.Add(updateAnnuityCommandResponseIncomeFundClassType);
                }

                // Waits for every request of this annuity; if one throws, the exception surfaces
                // here and later annuities are not processed.
                await Task.WhenAll(tasks);
            }

            return new CommandResponse();
        }
    }
}
