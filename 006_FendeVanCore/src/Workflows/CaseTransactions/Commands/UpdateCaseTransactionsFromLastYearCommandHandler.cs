/*
 * Rolls a policy's case transactions forward from an earlier year. It loads every transaction
 * whose annuity belongs to the policy from the command's source schema. If at least one starts
 * before the current UTC year, it sends one UpdateCaseTransactionFromLastYearCommand per
 * transaction through the mediator, one at a time, and then saves the context. OpenedLastYearCase
 * reports whether those updates ran.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CaseTransactions.Extensions;
using FendeVan.Core.Workflows.Portfolios.Helpers;

using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
  public class UpdateCaseTransactionsFromLastYearCommandHandler : IAsyncRequestHandler<UpdateCaseTransactionsFromLastYearCommand, UpdateCaseTransactionsFromLastYearCommandResponse>
  {
    private readonly IFendeVanDbContextFactory _dbContextFactory;
    private readonly IMediator _mediator;
    private readonly IPortfolioHelper _portfolioHelper;

    public UpdateCaseTransactionsFromLastYearCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IPortfolioHelper portfolioHelper)
    {
      _dbContextFactory = dbContextFactory;
      _mediator = mediator;
      _portfolioHelper = portfolioHelper;
    }

    public async Task<UpdateCaseTransactionsFromLastYearCommandResponse> HandleAsync(UpdateCaseTransactionsFromLastYearCommand command)
    {
      var dbContext = _dbContextFactory.Get(command.SourceSchema);
      var commandResponse = new UpdateCaseTransactionsFromLastYearCommandResponse();

      var caseTransactions = await dbContext.CaseTransactions.Where(c => c.Annuity.PolicyId == command.PolicyId).ToListAsync();

      // All returns true on an empty list, so a policy with no transactions returns false without
      // sending anything. With current year Y, start years Y and Y+1 also return false, while a
      // single start year of Y-1 triggers updates for every transaction, including the Y+1 one.
      if(caseTransactions.All(ct => ct.GetStartYear() >= DateTime.UtcNow.Year))
      {
        commandResponse.OpenedLastYearCase = false;
        return commandResponse;
      }

      foreach (var caseTransaction in caseTransactions)
      {
        // Each update gets the same policy id and source schema, so it works against the schema
        // the transactions were read from.
        await _mediator.RequestAsync(new UpdateCaseTransactionFromLastYearCommand{CaseTransactionId = caseTransaction.CaseTransactionId, PolicyId = command.PolicyId, SourceSchema = command.SourceSchema});
      }

      await dbContext.SaveChangesAsync();

      commandResponse.OpenedLastYearCase = true;
      return commandResponse;
    }
  }
}
