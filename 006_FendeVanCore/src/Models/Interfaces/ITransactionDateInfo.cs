/*
 * Extends ITransactionType with a unit and nullable start and end ages and years that bound a
 * transaction.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.Interfaces
{
    public interface ITransactionDateInfo : ITransactionType
    {
        TransactionUnit? Unit { get; set; }

        int? StartAge { get; set; }

        int? EndAge { get; set; }

        int? StartYear { get; set; }

        int? EndYear { get; set; }
    }
}
