/*
 * Routes ShortBus notifications to the main window and the claims provider by resolving those
 * objects from the kernel, so one object receives several notification types.
 */
using VALVIVIO.IPA.Desktop.Notifications;
using VALVIVIO.IPA.Desktop.Providers.DesktopClaims;
using VALVIVIO.IPA.Desktop.Views;
using Ninject;
using Ninject.Modules;
using ShortBus;

namespace VALVIVIO.IPA.Desktop.Ninject
{
  public class NotificationModule : NinjectModule
  {
    /// <inheritdoc />
    public override void Load()
    {
      // One binding covers four handler interfaces, and all of them resolve to whatever the window
      // binding returns, so the same window object handles every one.
      Bind<INotificationHandler<DisplayBusyIndicatorNotification>, 
        INotificationHandler<DisplayMessageNotification>,
        INotificationHandler<LoginNotification>,
        INotificationHandler<LogoutNotification>>().ToMethod(c => c.Kernel.Get<IDesktopApplicationWindow>()).InSingletonScope();

      Bind<INotificationHandler<NavigateToDefaultPageNotification>, 
        INotificationHandler<DisplayCancelButtonNotification>>().ToMethod(c => c.Kernel
        .Get<IDesktopApplicationWindow>()).InSingletonScope();

      // The claims provider serves as both the async and the sync handler of the same
      // notification.
      Bind<IAsyncNotificationHandler<ClaimsReturnedNotification>,
        INotificationHandler<ClaimsReturnedNotification>>().ToMethod(c => c.Kernel.Get<IDesktopClaimsProvider>()).InSingletonScope();

    }
  }
}
