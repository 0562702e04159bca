using System.Windows;
using System.Windows.Threading;
using VALVIVIO.IPA.Desktop.Notifications;
using ShortBus;

namespace VALVIVIO.IPA.Desktop.Helpers
{
    /// <inheritdoc />
    /// <summary>
    /// Interface for the application helper.
    /// </summary>
    public interface IAppHelper : INotificationHandler<UpdateServiceWindowNotification>
    {
        /// <summary>
        /// Initializes the application.
        /// </summary>
        /// <param name="args">The application startup arguments.</param>
        void InitApp(string[] args);

        /// <summary>
        /// Starts the application.
        /// </summary>
        void StartApp();

        /// <summary>
        /// Manage the application shutdown.
        /// </summary>
        /// <param name="parKillProcessSeulement">Exit only run process of the app.</param>
        void Shutdown(bool parKillProcessSeulement);

        /// <summary>
        /// Disposes system resources when exiting
        /// </summary>
        /// <param name="e">Information about closing the program</param>
        void OnAppExit(ExitEventArgs e);

        /// <summary>
        /// Handles all possible application errors.
        /// </summary>
        /// <param name="sender">Object that invokes the interpretation of the error.</param>
        /// <param name="e">Error's details.</param>
        void OnAppError(object sender, DispatcherUnhandledExceptionEventArgs e);
    }
}
