using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    /// <summary>
    /// Moves all of a policy's transactions from last year up to the current year, reading from the
    /// given source schema.
    /// </summary>
    public class UpdateCaseTransactionsFromLastYearCommand : IAsyncRequest<UpdateCaseTransactionsFromLastYearCommandResponse>
    {
        public int? PolicyId { get; set; }
        /// <summary>
        /// From which scenario to copy the values from last year into the duplicated case.
        /// Db schema from where to read the existing case transactions
        /// </summary>
        public SchemaName SourceSchema { get; set; }
    }
}
