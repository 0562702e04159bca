/*
 * Input for creating one transaction: the transaction data, the caller's connection used for
 * notifications, and whether default settings apply.
 */
namespace FendeVan.Core.Workflows.Transactions.Commands.Information
{
    using FendeVan.Core.Workflows.Transactions.Common;

    public class CreateTransactionInformation
    {
        public TransactionInformation TransactionInformation { get; set; }
        public string ConnectionId { get; set; }
        public bool RunCalc { get; set; }
        public bool UseDefaultValues { get; set; }
    }
}
