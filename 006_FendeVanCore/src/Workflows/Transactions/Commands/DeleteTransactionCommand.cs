/*
 * Request to delete one transaction, found by CaseTransactionId and answered with a
 * CommandResponse; ConnectionId is copied into the resulting notifications.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    public class DeleteTransactionCommand : IAsyncRequest<CommandResponse>
    {
        public DeleteTransactionCommand()
        {
        }

        public int CaseTransactionId { get; set; }
        public string ConnectionId { get; set; }
        public TransactionParent TransactionParent { get; set; }
    }
}
