/*
 * Finds the default configuration for a transaction type. It asks the product configuration
 * factory for the TransactionConfiguration, takes its configuration sections and returns the first
 * one matching the type and optional subtype.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Engines.Configuration;
using FendeVan.Core.Engines.Configuration.Extensions;
using Newtonsoft.Json.Linq;
using System.Linq;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    [Bind]
    public class DefaultTransactionHelper : IDefaultTransactionHelper
    {
        private readonly IPolicyProductConfigurationFactory _policyProductConfigurationFactory;

        public DefaultTransactionHelper(IPolicyProductConfigurationFactory policyProductConfigurationFactory)
        {
            _policyProductConfigurationFactory = policyProductConfigurationFactory;
        }

        /// <summary>
        /// Returns null when no section matches, because FirstOrDefault is used; when several
        /// match, the first in section order wins, so the order of sections decides the default.
        /// </summary>
        public TransactionConfiguration GetDefaultTransaction(TransactionType transactionType, TransactionSubType? subType)
        {
            var transactionConfiguration = _policyProductConfigurationFactory.GetInstance<TransactionConfiguration>();

            return transactionConfiguration.GetConfigurationSections()
                .AsQueryable()
                .FilterByTransactionTypes(transactionType, subType)
                .FirstOrDefault();
        }
    }
}
