/*
 * Request to delete one case transaction by CaseTransactionId. The handler shown copies
 * ConnectionId into its notifications and never reads TransactionParent.
 */
using ShortBus;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands {
    public class DeleteCaseTransactionCommand : IAsyncRequest<CommandResponse> {   
        public int CaseTransactionId { get; set; }
        public string ConnectionId { get; set; }
        public CaseTransactionParent TransactionParent { get; set; } 
    }
}
