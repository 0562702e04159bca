/*
 * Request, sent through ShortBus, that carries one CaseTransactionInformation to save along with
 * an IsNew flag and a ConnectionId, and expects a SaveCaseTransactionCommandResponse.
 */
using FendeVan.Core.Workflows.CaseTransactions.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands {
    public class SaveCaseTransactionCommand : IAsyncRequest<SaveCaseTransactionCommandResponse> {
        public bool IsNew { get; set; }
        public string ConnectionId { get; set; }
        public CaseTransactionInformation CaseTransactionInformation { get; set; }
    }
}
