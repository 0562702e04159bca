/*
 * Narrows a query of case transaction configurations by transaction type, and also by subtype and
 * tertiary type when those are given.
 */
using System.Linq;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Configuration.Extensions
{
    public static class CaseTransactionConfigurationExtension
    {
        public static IQueryable<CaseTransactionConfiguration> FilterByTransactionTypes(
            this IQueryable<CaseTransactionConfiguration> query, CaseTransactionType caseTransactionType,
            CaseTransactionSubType? caseTransactionSubType = null,
            CaseTransactionTertiaryType? caseTransactionTertiaryType = null)
        {
            // Each Where only composes the query; nothing is evaluated until the caller enumerates
            // it.
            query = query.Where(ctc => ctc.TransactionType == caseTransactionType);

            // A null subtype or tertiary type adds no filter, so configurations with any value in
            // that field match.
            if (caseTransactionSubType != null)
                query = query.Where(ctc => ctc.SubType == caseTransactionSubType);

            if (caseTransactionTertiaryType != null)
                query = query.Where(ctc => ctc.TertiaryType == caseTransactionTertiaryType);

            return query;
        }
    }
}
