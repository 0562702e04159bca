/*
 * Classifies a transaction by a required type plus a nullable subtype and tertiary type.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.Interfaces
{
    public interface ITransactionType
    {
        TransactionType TransactionType { get; set; }

        TransactionSubType? SubType { get; set; }

        TransactionTertiaryType? TertiaryType { get; set; }
    }
}
