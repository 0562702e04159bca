/*
 * Turns a CreateCaseTransactionsCommand into a response holding one new CaseTransaction per
 * supplied information entry. Each transaction takes the command's coverage, policy and annuity
 * ids, plus the entry's own amount, ages, types, source, destination and solve type.
 */
using System.Linq;
using System.Threading.Tasks;

using Common.Logging;

using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CaseTransactions.Common;

using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
  public class CreateCaseTransactionsCommandHandler : IAsyncRequestHandler<CreateCaseTransactionsCommand, CreateCaseTransactionsCommandResponse>
  {
    private readonly IFendeVanDbContextFactory _dbContextFactory;
    private readonly ILog _log = LogManager.GetCurrentClassLogger();

    public CreateCaseTransactionsCommandHandler(IFendeVanDbContextFactory dbContextFactory)
    {
      _dbContextFactory = dbContextFactory;
    }

    [Logging]
    public virtual async Task<CreateCaseTransactionsCommandResponse> HandleAsync(CreateCaseTransactionsCommand command)
    {
      // Entries map one-to-one and keep the input order, so an empty list gives an empty list and
      // a null list makes Select throw ArgumentNullException. The built entities are returned
      // without being added to any context.
      return new CreateCaseTransactionsCommandResponse
      {
        CaseTransactions = command.CaseTransactionsInformations.Select(
          trans => new CaseTransaction
          {
            CoverageId = command.CoverageId,
            PolicyId = command.PolicyId,
            AnnuityId = command.AnnuityId,
            Amount = trans.Amount,
            StartAge = trans.StartAge,
            MnemonicStartAge = trans.MnemonicStartAge,
            EndAge = trans.EndAge,
            MnemonicEndAge = trans.MnemonicEndAge,
            TransactionType = trans.TransactionType,
            SubType = trans.SubType,
            TertiaryType = trans.TertiaryType,
            Source = trans.Source,
            Destination = trans.Destination,
            SolveType = trans.SolveType
          }).ToList()
      };
    }
  }
}
