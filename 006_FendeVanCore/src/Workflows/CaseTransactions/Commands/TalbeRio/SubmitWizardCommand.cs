/*
 * Handles a wizard submission for one annuity. It loads the annuity and its case transactions from
 * the Common schema, marks the annuity as created by solve, and turns the transaction solved for
 * an amount into a fixed amount read from the illustration data provider. Any SolveForDeposit
 * transaction is removed, and all of these changes are saved by one SaveChangesAsync call. A
 * missing annuity produces an error message in the response instead of an exception, and nothing
 * is saved.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using ShortBus;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands.TalbeRio
{
    public class SubmitWizardCommand : IAsyncRequest<CommandResponse>
    {
        public int AnnuityId { get; set; }
    }

    [Bind("TalbeRio")]
    public class SubmitWizardCommandHandler : IAsyncRequestHandler<SubmitWizardCommand, CommandResponse>
    {
        private readonly ILog _log = LogManager.GetCurrentClassLogger();
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDataProviderFactory _dataProviderFactory;

        public SubmitWizardCommandHandler(ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory, IDataProviderFactory dataProviderFactory)
        {
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
            _dataProviderFactory = dataProviderFactory;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(SubmitWizardCommand command)
        {
            var commandResponse = new CommandResponse();

            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // Include loads CaseTransactions in the same query, so the in-memory FirstOrDefault
            // searches below run over the annuity's full collection.
            var annuity = await dbContext.Annuities
                .Where(a => a.AnnuityId == command.AnnuityId)
                .Include(a => a.CaseTransactions)
                .FirstOrDefaultAsync();

            if (annuity == null)
            {
                commandResponse.Messages.Add(new Models.Messages.Message("Error Reading Annuity to submit Case Transaction", Models.Messages.MessageSeverity.Error));
                return commandResponse;
            }

            annuity.CreatedBySolve = true;
            // Only the first transaction with SolveType Amount is resolved. Any others keep their
            // solve type.
            var depositTransactionWithSolve = annuity.CaseTransactions.FirstOrDefault(ct => ct.SolveType == CaseTxnSolveType.Amount);

            if (depositTransactionWithSolve != null)
            {
                // Clearing SolveType makes this an ordinary transaction, and the amount set on the
                // next line becomes a stored value.
                depositTransactionWithSolve.SolveType = null;
                depositTransactionWithSolve.Amount = await GetSolvedDepositAmount(annuity);
            }

            var solveForDepositTransaction = annuity.CaseTransactions.FirstOrDefault(ct => ct.TransactionType == CaseTransactionType.SolveForDeposit);

            if (solveForDepositTransaction != null)
            {
                // The removal is only tracked here. It reaches the database with the amount change
                // at the single SaveChangesAsync below.
                dbContext.CaseTransactions.Remove(solveForDepositTransaction);
            }

            await dbContext.SaveChangesAsync();
            
            return commandResponse;
        }

        /// <summary>
        /// Picks the data provider for the current policy product and reads the scalar named
        /// "OUTPUT_SolvedAmount" for the annuity's PolicyId with EntityType None. The item's Value
        /// is returned as a decimal.
        /// </summary>
        internal async Task<decimal> GetSolvedDepositAmount(Annuity annuity)
        {
            var policyProduct = _currentInformationService.GetPolicyProduct();
            var dataProvider = _dataProviderFactory.GetDataProvider(policyProduct);
            var solvedDepositItem = await dataProvider.GetScalarValue(annuity.PolicyId, "OUTPUT_SolvedAmount", Infrastructure.Types.Enums.EntityType.None);
            return (decimal)solvedDepositItem.Value;
        }
    }
}
