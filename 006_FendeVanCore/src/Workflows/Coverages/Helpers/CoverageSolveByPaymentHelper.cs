/*
 * Switches a coverage between its two transaction setups; an async method and a sync method follow
 * the same main steps. Each one first asks the coverage transaction helper whether the coverage is
 * currently solved by payment. It then deletes all of that coverage's transactions and creates
 * exactly one new transaction of the opposite kind through the create-transaction helper. The
 * reads, the delete and the create all go through one context, either the caller's or a new one
 * from the factory. The result is true when creation reported no error.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Transactions.Commands.Helpers;
using FendeVan.Core.Workflows.Transactions.Commands.Information;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    [Bind]
    public class CoverageSolveByPaymentHelper : ICoverageSolveByPaymentHelper
    {
        // constructor
        public CoverageSolveByPaymentHelper(IMediator mediator, IFendeVanKernel fendeVanKernel, ICoverageTransactionHelper coverageTransactionHelper, IFendeVanDbContextFactory dbContextFactory, ICreateTransactionCommandHelper createTransactionCommandHelper)
        {
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
            _coverageTransactionHelper = coverageTransactionHelper;
            _createTransactionCommandHelper = createTransactionCommandHelper;
            _dbContextFactory = dbContextFactory;
        }

        // methods
        public async Task<bool> ToggleAsync(CoverageSolveByPaymentInformation coverageSolveByPaymentInformation, IFendeVanDbContext dbContext = null)
        {
            IFendeVanDbContext output = dbContext ?? _dbContextFactory.Get();

            // The state must be read before the delete, because deleting removes the transaction
            // this check looks for.
            var wasSolved = await _coverageTransactionHelper.IsSolveByPaymentAsync(coverageSolveByPaymentInformation.CoverageId, output);
            await _coverageTransactionHelper.DeleteTransactionsAsync(coverageSolveByPaymentInformation.CoverageId, output);

            // Amount starts at 0 and is replaced in either branch below.
            var transactionInformation = new TransactionInformation
            {
                TransactionParent = TransactionParent.Coverage,
                CoverageId = coverageSolveByPaymentInformation.CoverageId,
                Amount = 0
            };

            // Resolved from the kernel on each call rather than injected, and given only the
            // coverage id, not the shared context.
            var coverageTransactionAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();

            // Example: a coverage that has a FaceAmount/FaceAmountSpecified transaction reads as
            // not solved, so after the delete it gets a PremiumAmountSpecified transaction. A
            // coverage with no such transaction reads as solved and gets a FaceAmountSpecified
            // one, whose amount comes from RetrieveSolved.
            if (wasSolved)
            {
                transactionInformation.TransactionType = TransactionType.FaceAmount;
                transactionInformation.SubType = TransactionSubType.FaceAmountSpecified;
                transactionInformation.Frequency = coverageSolveByPaymentInformation.TransactionFrequency;
                transactionInformation.Amount = await coverageTransactionAmountHelper.RetrieveSolved(coverageSolveByPaymentInformation.CoverageId);
            }
            else
            {
                transactionInformation.TransactionType = TransactionType.PremiumAmount;
                transactionInformation.SubType = TransactionSubType.PremiumAmountSpecified;
                transactionInformation.Frequency = coverageSolveByPaymentInformation.TransactionFrequency;
                transactionInformation.Amount = await coverageTransactionAmountHelper.RetrieveSpecified(coverageSolveByPaymentInformation.CoverageId);
            }

            // Both flags are set to false, and the caller's ConnectionId is forwarded along with
            // the transaction.
            var createTransactionInformation = new CreateTransactionInformation
            {
                RunCalc = false,
                UseDefaultValues = false,
                TransactionInformation = transactionInformation,
                ConnectionId = coverageSolveByPaymentInformation.ConnectionId
            };

            // The shared context is passed so the new transaction is created in the same context
            // that the delete refreshed.
            var createTransactionCommandResponse = await _createTransactionCommandHelper.CreateTransactionAsync(createTransactionInformation, output);

            // Messages of any other severity still count as success, and this method does not
            // restore the deleted transactions when it returns false.
            return createTransactionCommandResponse.Messages.Exists(m => m.MessageSeverity == Core.Models.Messages.MessageSeverity.Error) == false;
        }

        /// <summary>
        /// Synchronous form of ToggleAsync, following the same steps but taking just the coverage
        /// id.
        /// </summary>
        public bool Toggle(int coverageId, IFendeVanDbContext dbContext = null)
        {
            var output = dbContext ?? _dbContextFactory.Get();

            // As in ToggleAsync, this check must come before the delete on the next line.
            var wasSolved = _coverageTransactionHelper.IsSolveByPayment(coverageId, output);
            _coverageTransactionHelper.DeleteTransactions(coverageId, output);

            var transactionInformation = new TransactionInformation
            {
                TransactionParent = TransactionParent.Coverage,
                CoverageId = coverageId,
                Amount = 0
            };

            var coverageTransactionAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();

            if (wasSolved)
            {
                transactionInformation.TransactionType = TransactionType.FaceAmount;
                transactionInformation.SubType = TransactionSubType.FaceAmountSpecified;
                transactionInformation.Amount = coverageTransactionAmountHelper.RetrieveSolvedSync(coverageId);
            }
            else
            {
                transactionInformation.TransactionType = TransactionType.PremiumAmount;
                transactionInformation.SubType = TransactionSubType.PremiumAmountSpecified;
                transactionInformation.Amount = coverageTransactionAmountHelper.RetrieveSpecifiedSync(coverageId);
            }

            var createTransactionInformation = new CreateTransactionInformation
            {
                RunCalc = false,
                UseDefaultValues = false,
                TransactionInformation = transactionInformation
            };

            var createTransactionCommandResponse = _createTransactionCommandHelper.CreateTransaction(createTransactionInformation, output);

            // Succeeds when the response holds no message of Error severity, as in ToggleAsync.
            return createTransactionCommandResponse.Messages.Exists(message => message.MessageSeverity == Core.Models.Messages.MessageSeverity.Error) == false;
        }

        // fields
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICoverageTransactionHelper _coverageTransactionHelper;
        private readonly ICreateTransactionCommandHelper _createTransactionCommandHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
    }
}
