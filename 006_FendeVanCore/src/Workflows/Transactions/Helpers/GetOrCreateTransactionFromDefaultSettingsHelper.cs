/*
 * Builds a Transaction from a TransactionInformation, optionally overlaid with defaults from the
 * policy product's transaction configuration. CreateTransaction copies the request fields.
 * CreateTransactionWithDefaultSettings calls it first, then finds the first configuration section
 * matching the transaction type and sub type and overwrites selected fields from it. Without any
 * configuration or a matching section, the plain copy is returned. The async variants do the same
 * work synchronously and return a completed task.
 */
using System.Threading.Tasks;
using System.Linq;
using FendeVan.Core.Engines.Configuration;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Shared.Infrastructure;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Engines.Configuration.Extensions;
using FendeVan.Core.Models.Constants;


namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    /// <summary>
    /// Get Or Create Transaction From Default Settings Helper
    /// </summary>
    [Bind]
    public class GetOrCreateTransactionFromDefaultSettingsHelper : IGetOrCreateTransactionFromDefaultSettingsHelper
    {
        #region Private Variables

        /// <summary>
        /// Supplies the product's TransactionConfiguration, which is fetched again on every call to
        /// CreateTransactionWithDefaultSettings.
        /// </summary>
        private readonly IPolicyProductConfigurationFactory _policyProductConfigurationFactory;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="policyProductConfigurationFactory"></param>
        public GetOrCreateTransactionFromDefaultSettingsHelper(IPolicyProductConfigurationFactory policyProductConfigurationFactory)
        {
            _policyProductConfigurationFactory = policyProductConfigurationFactory;
        }

        #endregion

        #region IGetOrCreateTransactionFromDefaultSettingsHelper Members

        /// <summary>
        /// Create Transaction Asynchronously
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <returns></returns>
        public async Task<Transaction> CreateTransactionAsync(TransactionInformation transactionInformation)
        {
            // No await is involved: the copy is made on the calling thread and returned as an
            // already completed task.
            return CreateTransaction(transactionInformation);
        }

        /// <summary>
        /// Create Transaction
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <returns></returns>
        public Transaction CreateTransaction(TransactionInformation transactionInformation)
        {
            // Create a transaction from the TransactionInformation
            var transaction = new Transaction
            {
                AnnuityId = transactionInformation.AnnuityId,
                PolicyId = transactionInformation.PolicyId,
                CoverageId = transactionInformation.CoverageId,
                Amount = transactionInformation.Amount,
                StartAge = transactionInformation.StartAge,
                EndAge = transactionInformation.EndAge,
                StartYear = transactionInformation.StartYear,
                EndYear = transactionInformation.EndYear,
                MnemonicStartAge = transactionInformation.MnemonicStartAge,
                MnemonicEndAge = transactionInformation.MnemonicEndAge,
                SolveType = transactionInformation.SolveType,
                TransactionType = transactionInformation.TransactionType,
                SubType = transactionInformation.SubType,
                TertiaryType = transactionInformation.TertiaryType,
                Frequency = transactionInformation.Frequency,
                Source = transactionInformation.Source,
                Destination = transactionInformation.Destination,
                Unit = transactionInformation.Unit,
                Mode = transactionInformation.Mode,
                IncreaseMode = transactionInformation.IncreaseMode,
                IncreaseAmount = transactionInformation.IncreaseAmount,
                IncreasePercent = transactionInformation.IncreasePercent
            };
            // Members not assigned above, such as CaseTransactionId and the Annuity reference,
            // keep whatever the Transaction constructor gives them.
            return transaction;
        }

        /// <summary>
        /// Create Transaction With Default Settings Asynchronously
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <returns></returns>
        public async Task<Transaction> CreateTransactionWithDefaultSettingsAsync(TransactionInformation transactionInformation)
        {
            // This completes synchronously on the calling thread, like CreateTransactionAsync.
            return CreateTransactionWithDefaultSettings(transactionInformation);
        }

        /// <summary>
        /// Create Transaction With Default Settings
        /// </summary>
        /// <param name="transactionInformation"></param>
        /// <returns></returns>
        public Transaction CreateTransactionWithDefaultSettings(TransactionInformation transactionInformation)
        {
            // Create new Transaction based on TransactionInformation passed in
            var transaction = CreateTransaction(transactionInformation);

            // Get Transaction Configuration for this PolicyProduct
            var transactionConfiguration = _policyProductConfigurationFactory.GetInstance<Models.ACORD2.Extensions.TransactionConfiguration>();

            // Without a configuration section, the request values stand exactly as copied.
            if (!transactionConfiguration.HasConfigurationSection())
            {
                // Default Constructor takes care of default settings
                return transaction;
            }

            // If TransactionType is available, filter based on the TransactionType
            Models.ACORD2.Extensions.TransactionConfiguration transactionDefaults = transactionConfiguration.GetConfigurationSections()
                .AsQueryable()
                .FilterByTransactionTypes(transactionInformation.TransactionType, transactionInformation.SubType, null)
                .FirstOrDefault();

            // Sections are matched on transaction type and, when given, sub type only. The
            // tertiary type is not filtered, a null sub type accepts any section of that type, and
            // several matches resolve to the first in configuration order.
            if (transactionDefaults == null)
            {
                return transaction;
            }
            // Once a section matches, its values replace the copied ones unconditionally; for
            // example, a request with StartAge 65 and a section with StartAge 60 ends at 60.
            // Frequency, source, destination, unit, mode, increase percent, mnemonic ages, solve
            // type and ids keep the request values.
            transaction.Amount = transactionDefaults.Amount;
            transaction.StartAge = transactionDefaults.StartAge;
            transaction.EndAge = transactionDefaults.EndAge;
            transaction.StartYear = transactionDefaults.StartYear;
            transaction.EndYear = transactionDefaults.EndYear;
            transaction.TransactionType = transactionDefaults.TransactionType;
            // A request with no sub type takes the sub type of the matched section.
            transaction.SubType = transactionDefaults.SubType;
            transaction.TertiaryType = transactionDefaults.TertiaryType;
            transaction.IncreaseAmount = transactionDefaults.IncreaseAmount;
            // A section without an increase mode yields DollarAmount, while IncreasePercent stays
            // as copied from the request.
            transaction.IncreaseMode = transactionDefaults.IncreaseMode ?? TransactionIncreaseMode.DollarAmount;
            return transaction;
        }

        #endregion
    }
}
