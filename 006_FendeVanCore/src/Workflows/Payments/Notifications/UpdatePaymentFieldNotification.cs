/*
 * A notification that adds the CaseTransactionId of one transaction to the BaseNotification
 * fields.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Payments.Notifications
{
    public class UpdatePaymentFieldNotification : BaseNotification, INotification
    {
        public int CaseTransactionId { get; set; }
    }
}
