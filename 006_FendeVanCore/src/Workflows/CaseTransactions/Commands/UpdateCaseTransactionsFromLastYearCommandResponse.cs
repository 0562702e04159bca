/*
 * Extends the plain command response with one flag, OpenedLastYearCase, for callers to read.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    public class UpdateCaseTransactionsFromLastYearCommandResponse : CommandResponse
    {
        public bool OpenedLastYearCase { get; set; }
    }
}
