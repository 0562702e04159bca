/*
 * Narrows a list of illustration transactions by primary type and, if given, by secondary and
 * tertiary type too. Each filter is chained onto one LINQ query, so an item must match every
 * supplied type.
 */
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Core.Workflows.PolicyProducts.Extensions
{
    public static class TransactionProductListExtensions
    {
        #region Filter By Type

        public static IEnumerable<IllustrationTxn> FilterByType(this List<IllustrationTxn> transactionProducts, TransactionType transactionType, TransactionSubType? transactionSubType = null, TransactionTertiaryType? transactionTertiaryType = null)
        {
            // Each tc attribute is converted to int and compared with the enum's numeric value, so
            // a transactionType of 5 keeps only items whose tc converts to 5.
            var filteredTransactionProducts = transactionProducts.Where(x => Convert.ToInt32(x.IllusTxnPrimaryType.Attributes.tc) == (int)transactionType);
            
            // apply secondery filtering only if the filter values are set
            if (transactionSubType != null)
                filteredTransactionProducts = filteredTransactionProducts.Where(x => Convert.ToInt32(x.IllusTxnSecondaryType.Attributes.tc) == (int?)transactionSubType);

            if (transactionTertiaryType != null)
                filteredTransactionProducts = filteredTransactionProducts.Where(x => Convert.ToInt32(x.IllusTxnTertiaryType.Attributes.tc) == (int?)transactionTertiaryType);

            // The query is deferred, so it runs when enumerated and sees changes made to the list
            // before then.
            return filteredTransactionProducts;
        }

        #endregion
    }
}
