/*
 * Pairs a coverage id with a case transaction type and an optional sub type and tertiary type;
 * either of the lower two levels may be absent.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CaseTransactions.Common
{
    public class CaseTransactionInfo
    {
        public int CoverageId { get; set; }

        public CaseTransactionType TransactionType { get; set; }

        public CaseTransactionSubType? SubType { get; set; }

        public CaseTransactionTertiaryType? TertiaryType { get; set; }
    }
}
