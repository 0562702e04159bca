/*
 * Names a field of a policy's transactions and its value as a string; the handler picks its
 * updater by FieldName.
 */
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    public class UpdateTransactionsCommand : IAsyncRequest<CommandResponse>
    {
        public int PolicyId { get; set; }
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
        public string ConnectionId { get; set; }
    }
}
