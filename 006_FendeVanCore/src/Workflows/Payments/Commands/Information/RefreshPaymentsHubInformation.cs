/*
 * Carries no data; SetAdditionalPaymentCommandHandler puts one in its notification's hub
 * information list.
 */
namespace FendeVan.Core.Workflows.Payments.Commands.Information
{
    public class RefreshPaymentsHubInformation
    {
    }
}
