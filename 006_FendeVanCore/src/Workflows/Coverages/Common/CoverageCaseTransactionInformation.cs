/*
 * Data holder summarising one case transaction on a coverage: its id, type, optional sub-type and
 * tertiary type, and optional amount.
 */
using Newtonsoft.Json;
using FendeVan.Core.Models;

using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Coverages.Common
{
    public class CoverageCaseTransactionInformation
    {
        public int CaseTransactionId { get; set; }

        public CaseTransactionType TransactionType { get; set; }

        public CaseTransactionSubType? SubType { get; set; }

        public CaseTransactionTertiaryType? TertiaryType { get; set; }

        public decimal? Amount { get; set; }

    }
}
