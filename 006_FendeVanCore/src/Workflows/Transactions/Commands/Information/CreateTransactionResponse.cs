/*
 * Result of a create: either the new transaction, or a null Transaction with error messages.
 * Messages starts as an empty list, so callers can add to it without a null check.
 */
namespace FendeVan.Core.Workflows.Transactions.Commands.Information
{
    using System.Collections.Generic;

    using FendeVan.Core.Models;
    using FendeVan.Core.Models.Messages;

    public class CreateTransactionResponse
    {
        public CreateTransactionResponse()
        {
            Messages = new List<Message>();
        }

        public Transaction Transaction { get; set; }
        public List<Message> Messages { get; set; }
    }
}
