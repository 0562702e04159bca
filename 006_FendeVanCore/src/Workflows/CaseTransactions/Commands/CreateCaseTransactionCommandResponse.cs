/*
 * Result of creating one case transaction: the built entity, alongside the inherited response
 * messages that carry errors.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    public class CreateCaseTransactionCommandResponse : CommandResponse
    {
        public CaseTransaction CaseTransaction { get; set; }
    }
}
