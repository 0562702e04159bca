/*
 * Resets scenario transactions across a whole portfolio. It reads the ids of the portfolio's
 * policies from the common schema, then sends one ResetScenarioTransactionsCommand per policy
 * through the mediator. Each request is awaited before the next is sent, so the resets run one
 * after another. TransactionParent is never set, so every request carries its default value.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using Common.Logging;

using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.CaseTransactions.Extensions;
using FendeVan.Core.Workflows.Common.Responses;

using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
  [Bind]
  public class ResetAllTransactionsCommandHandler: IAsyncRequestHandler<ResetAllTransactionsCommand, CommandResponse>
  {
    private readonly IMediator _mediator;
    private readonly IFendeVanDbContextFactory _dbContextFactory;

    public ResetAllTransactionsCommandHandler(IMediator mediator, IFendeVanDbContextFactory dbContextFactory)
    {
      _mediator = mediator;
      _dbContextFactory = dbContextFactory;
    }

    [Logging]
    public async Task<CommandResponse> HandleAsync(ResetAllTransactionsCommand command)
    {
      var dbContext = _dbContextFactory.Get(SchemaName.Common);
      // Only the ids are projected, so no policy entities are materialised. An empty portfolio
      // yields no ids, which means no requests are sent and an empty CommandResponse is returned.
      var policyIds = await dbContext.Policies.Where(p => p.PortfolioId == command.PortfolioId).Select(p => p.PolicyId).ToListAsync();

      foreach (var policyId in policyIds)
      {
        await _mediator.RequestAsync(new ResetScenarioTransactionsCommand{ PolicyId = policyId});
      }

      return new CommandResponse();
    }
  }
}
