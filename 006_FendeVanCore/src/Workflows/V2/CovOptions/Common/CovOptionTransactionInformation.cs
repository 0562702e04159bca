/*
 * Describes one transaction on a cov option, whose amount may be absent.
 */
using FendeVan.Core.Workflows.V2.Common;

namespace FendeVan.Core.Workflows.V2.CovOptions.Common
{
    public class CovOptionTransactionInformation : ExtendedProperties
    {
        public int TransactionId { get; set; }

        public decimal? Amount { get; set; }
    }
}
