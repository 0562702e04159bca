/*
 * Creates transactions from a list of TransactionInformation and attaches them to a given
 * coverage, linking each transaction and the coverage in both directions. An empty list is
 * rejected with a HelperException, and a creation failure is rethrown as a HelperException with a
 * fixed error message. Nothing is saved here. The returned coverage is the same instance that was
 * passed in, now holding the new transactions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;

namespace FendeVan.Core.Workflows.Transactions.Commands.Helpers
{
    [Bind]
    public class CreateTransactionsAddToCoverageHelper : ICreateTransactionsAddToCoverageHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public CreateTransactionsAddToCoverageHelper(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public async Task<Coverage> Create(IEnumerable<TransactionInformation> transactionInfoList, Coverage coverage)
        {
            // For a null list, Any() throws ArgumentNullException, so the empty-list message is
            // reached only for a real but empty list.
            if (transactionInfoList.Any() == false)
            {
                throw new HelperException(new Message("CreateTransactionsAddToCoverageCommandHandler", MessageSeverity.Error, "ErrorRetrievingCaseTransactions"));
            }

            List<Transaction> transactions;
            try
            {
                // Only the info list is supplied; the three leading arguments are passed as null.
                transactions = await _fendeVanKernel.Get<ICreateTransactionsHelper>().Create(null, null, null, transactionInfoList);
            }
            catch (HelperException)
            {
                // The original exception and its messages are dropped, so callers see only this
                // generic creation error.
                throw new HelperException(new Message("CreateTransactionsAddToCoverageCommandHandler", MessageSeverity.Error, "ErrorCreatingCaseTransaction"));
            }

            foreach (Transaction transaction in transactions)
            {
                transaction.Coverage = coverage;
                coverage.Transactions.Add(transaction);
            }

            return coverage;
        }
    }
}
