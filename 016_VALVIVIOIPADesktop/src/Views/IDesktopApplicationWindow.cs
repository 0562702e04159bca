using System.Windows;
using VALVIVIO.IPA.Desktop.Notifications;
using ShortBus;

namespace VALVIVIO.IPA.Desktop.Views
{
    /// <summary>
    /// Interface for the desktop application window view.
    /// </summary>
    public interface IDesktopApplicationWindow : IView,
        INotificationHandler<DisplayBusyIndicatorNotification>,
        INotificationHandler<DisplayMessageNotification>,
        INotificationHandler<DisplayCancelButtonNotification>,
        INotificationHandler<LoginNotification>,
        INotificationHandler<LogoutNotification>,
        INotificationHandler<NavigateToDefaultPageNotification>
    {
        /// <summary>
        ///     Adjust title of fenetre
        /// </summary>
        void AjusterTitreFenetre();

        /// <summary>
        /// Gives access to the WPF window, for example to set dialog owners.
        /// </summary>
        Window GetWindow();
        /// <summary>
        /// Navigates the main window to sign-in.
        /// </summary>
        void NavigateSignIn();
    }
}
