/*
 * Result of saving a transaction: the IsNew flag echoed from the command, validity, and the saved
 * entity.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    public class SaveTransactionCommandResponse : CommandResponseWithValidation
    {
        public bool IsNew { get; set; }
        public bool IsValid { get; set; }

        public Transaction Transaction { get; set; }
    }
}
