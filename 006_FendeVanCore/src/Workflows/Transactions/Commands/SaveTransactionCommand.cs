/*
 * Carries a policy id, a TransactionInformation, an IsNew flag and the caller's connection; it is
 * answered with a SaveTransactionCommandResponse.
 */
using FendeVan.Core.Workflows.Transactions.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    public class SaveTransactionCommand : IAsyncRequest<SaveTransactionCommandResponse>
    {
        public string ConnectionId { get; set; }
        public int PolicyId { get; set; }
        public TransactionInformation TransactionInformation { get; set; }
        public bool IsNew { get; set; }
    }
}
