/*
 * Result shape for creating several case transactions, holding the created entities in a list
 * beside the inherited response fields.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    public class CreateCaseTransactionsCommandResponse : CommandResponse
    {
        public List<CaseTransaction> CaseTransactions { get; set; }
    }
}
