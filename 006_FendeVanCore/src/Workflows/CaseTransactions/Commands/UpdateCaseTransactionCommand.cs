using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    /// <summary>
    /// Updates one field of a case transaction, or the whole transaction when CaseTransaction is
    /// set.
    /// </summary>
    public class UpdateCaseTransactionCommand : IAsyncRequest<CommandResponse>
    {
        /// <summary>
        /// The id of the transaction which will be updated.
        /// </summary>
        public int EntityId { get; set; }
        /// <summary>
        /// The id of the specified policy.
        /// </summary>
        public int PolicyId { get; set; }
        /// <summary>
        /// The name of the field which will be updated.
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// The updated value.
        /// </summary>
        public object FieldValue { get; set; }
        /// <summary>
        /// The model name of the field which will be updated.
        /// </summary>
        public string ModelFieldName { get; set; }
        /// <summary>
        /// The connection id to the SignalR session.
        /// </summary>
        public string ConnectionId { get; set; }
        /// <summary>
        /// Type of undo/redo/write action.
        /// </summary>
        public CommandActionType ActionType { get; set; }
        /// <summary>
        /// With this property transactions can be updated from outside.
        /// </summary>
        public CaseTransaction CaseTransaction { get; set; }
    }
}
