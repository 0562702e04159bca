/*
 * Narrows a TransactionConfiguration query by transaction type and, when given, by sub type and
 * tertiary type. Each filter only adds a Where to the queryable, so nothing runs until the query
 * is enumerated.
 */
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using System.Linq;

namespace FendeVan.Core.Engines.Configuration.Extensions
{
    public static class TransactionConfigurationExtension
    {
        public static IQueryable<TransactionConfiguration> FilterByTransactionTypes(this IQueryable<TransactionConfiguration> query, 
            TransactionType transactionType, TransactionSubType? transactionSubType = null, TransactionTertiaryType? transactionTertiaryType = null)
        {
            query = query.Where(ctc => ctc.TransactionType == transactionType);
            // A null argument means that column is not filtered at all, rather than matching rows
            // whose value is null.
            if (transactionSubType != null)
                query = query.Where(ctc => ctc.SubType == transactionSubType);
            if (transactionTertiaryType != null)
                query = query.Where(ctc => ctc.TertiaryType == transactionTertiaryType);
            return query;
        }
    }
}
