/*
 * Looks up a transaction configuration keyed by a transaction type plus an optional sub-type and
 * tertiary type. Both of those are nullable and default to null, and the source is either an
 * optional policy product or a supplied list.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Configurations.Transactions
{
    public interface ITransactionConfigurationHelper
    {
        TransactionConfiguration Get(TransactionType type, TransactionSubType? subType = null, TransactionTertiaryType? tertiaryType = null, PolicyProduct policyProduct = null);
        /// <summary>
        /// The list comes first here so that the optional type arguments can keep their null
        /// defaults.
        /// </summary>
        TransactionConfiguration Get(List<TransactionConfiguration> transactionConfigurationList, TransactionType type, TransactionSubType? subType = null, TransactionTertiaryType? tertiaryType = null);
    }
}
