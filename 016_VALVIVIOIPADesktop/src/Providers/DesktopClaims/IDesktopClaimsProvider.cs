using VALVIVIO.IPA.Desktop.Notifications;
using ShortBus;

namespace VALVIVIO.IPA.Desktop.Providers.DesktopClaims
{
    /// <summary>
    /// Interface du fournisseur des revendications du poste : reçoit la ClaimsReturnedNotification
    /// par la voie synchrone comme par la voie asynchrone.
    /// </summary>
    public interface IDesktopClaimsProvider : INotificationHandler<ClaimsReturnedNotification>, IAsyncNotificationHandler<ClaimsReturnedNotification>
    {
    }
}
