/*
 * Builds case-level transactions from a coverage configuration and attaches them to a coverage.
 * Each configured case transaction is mapped to a TransactionInformation, and the set is turned
 * into Transaction objects by the transaction-creation helper. Each result is then linked to the
 * coverage on both sides of the relationship. No ids are passed, so the link exists only through
 * the navigation property and the coverage's collection.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Transactions.Commands.Helpers
{
    [Bind]
    public class CreateTransactionsFromConfigurationAddToCoverageHelper : ICreateTransactionsFromConfigurationAddToCoverageHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public CreateTransactionsFromConfigurationAddToCoverageHelper(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task Create(Coverage coverage, CoverageConfiguration coverageConfiguration)
        {
            // An empty configuration adds nothing and skips resolving the helper.
            if (!coverageConfiguration.CaseTransactions.Any())
            {
                return;
            }

            List<Transaction> caseTransactions;

            try
            {
                ICreateTransactionsHelper transactionsHelper = _fendeVanKernel.Get<ICreateTransactionsHelper>();
                // Only amount, mnemonic ages, types and frequency are carried over; explicit ages,
                // years and unit are left unset.
                TransactionInformation[] transactionInformations = coverageConfiguration.CaseTransactions.Select(transaction => new TransactionInformation()
                {
                    Amount = transaction.Amount,
                    MnemonicStartAge = transaction.MnemonicStartAge,
                    MnemonicEndAge = transaction.MnemonicEndAge,
                    TransactionType = transaction.TransactionType,
                    SubType = transaction.SubType == TransactionSubType.CaseValue ? null : transaction.SubType as TransactionSubType?,
                    TertiaryType = transaction.TertiaryType == TransactionTertiaryType.CaseValue ? null : transaction.TertiaryType as TransactionTertiaryType?,
                    Frequency = transaction.Frequency
                }).ToArray();

                caseTransactions = await transactionsHelper.Create(null, null, null, transactionInformations);
            }
            catch (HelperException)
            {
                // Any HelperException from creation is replaced by one with a fixed error message.
                throw new HelperException(new Message("CreateTransactionsFromConfigurationAddToCoverageCommandHandler", MessageSeverity.Error, "ErrorCreatingCaseTransaction"));
            }

            foreach (Transaction caseTransaction in caseTransactions)
            {
                // The back-reference is set before the transaction is added to the coverage's
                // collection.
                caseTransaction.Coverage = coverage;
                coverage.Transactions.Add(caseTransaction);
            }
        }
    }
}
