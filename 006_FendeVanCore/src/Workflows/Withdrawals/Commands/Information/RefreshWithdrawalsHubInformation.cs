/*
 * Marker payload telling listeners to refresh a policy's withdrawal list.
 */
namespace FendeVan.Core.Workflows.Withdrawals.Commands.Information
{
    public class RefreshWithdrawalsHubInformation
    {
		public int PolicyId { get; set; }
		public int? CaseTransactionId { get; set; }
    }
}
