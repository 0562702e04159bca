using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    /// <summary>
    /// Moves one transaction's start and end up to the current year. PolicyId is not read by the
    /// shown handler.
    /// </summary>
    public class UpdateCaseTransactionFromLastYearCommand : IAsyncRequest<CommandResponse>
    {
        public int CaseTransactionId { get; set; }
        public int? PolicyId { get; set; }
        /// <summary>
        /// Db schema where the transaction is read and updated
        /// </summary>
        public SchemaName SourceSchema { get; set; }
    }
}
