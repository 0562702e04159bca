/*
 * Command result holding the created transaction; it stays null when no withdrawal was added.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Withdrawals.Commands
{
    public class CreateWithdrawalCommandResponse : CommandResponse
    {
        public Transaction Transaction { get; set; }
    }
}
