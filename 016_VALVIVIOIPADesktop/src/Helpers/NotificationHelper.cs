/*
 * Turns UI requests into ShortBus mediator notifications: busy indicator, cancel button, message
 * boxes, log-in and log-out, default-page navigation, update-service actions and returned claims.
 * The sync window and the update-service window are the only ones resolved from the Ninject kernel
 * and shown directly.
 */
using System.Threading.Tasks;
using System.Windows;
using VALVIVIO.IPA.Desktop.Notifications;
using VALVIVIO.IPA.Desktop.Views;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Infrastructure.Types.Enums;
using Ninject;
using ShortBus;

namespace VALVIVIO.IPA.Desktop.Helpers
{
    public class NotificationHelper : INotificationHelper
    {
        private readonly IMediator _mediator;
        private readonly IKernel _kernel;
        public NotificationHelper(IMediator mediator, IKernel kernel)
        {
            _mediator = mediator;
            _kernel = kernel;
        }

        public void SetBusyIndicator(bool show)
        {
            _mediator.Notify(new DisplayBusyIndicatorNotification { Show = show });
        }

        public void SetCancelButtonVisibility(bool show)
        {
            _mediator.Notify(new DisplayCancelButtonNotification { Show = show });
        }

        /// <summary>
        /// With the defaults this publishes an OK-only message box with no title and no icon, and
        /// the app is not closed afterwards.
        /// </summary>
        public void ShowMessageBox(string message, string title = null, bool closeAppAfter = false, bool isMessageBox = true, MessageBoxButton boutonBoxButton = MessageBoxButton.OK, MessageBoxImage imageBoxImage = MessageBoxImage.None)
        {
            _mediator.Notify(new DisplayMessageNotification { Title = title, Message = message, IsMessageBox = isMessageBox, CloseAppAfter = closeAppAfter, Bouton= boutonBoxButton, Image = imageBoxImage });
        }

        public void GoToLogInPage(bool clearCookies, bool createTab = false)
        {
            _mediator.Notify(new LoginNotification { ClearCookies = clearCookies,
                    CreateTab = createTab});
        }
        
        /// <summary>
        /// Awaits NotifyAsync, so callers can await the handlers for ClaimsReturnedNotification
        /// before going on.
        /// </summary>
        public async Task ClaimsReturned(int guestAgentId, IPAAgentClaims agentClaims)
        {
            
            await _mediator.NotifyAsync(new ClaimsReturnedNotification
            {
                AgentClaims = agentClaims,
                GuestAgentId = guestAgentId
            });
        }

        public void GoToLogOutPage()
        {
            _mediator.Notify(new LogoutNotification());
        }

        /// <summary>
        /// Dispatcher.Invoke runs synchronously on the UI thread, so this can be called from worker
        /// threads. TryGet returns null when the kernel cannot resolve ISyncWindow, and then
        /// nothing is shown.
        /// </summary>
        public void ShowSyncWindow()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                var synchronisationWindow = _kernel.TryGet<ISyncWindow>();
                if (synchronisationWindow != null) synchronisationWindow.ShowWindow();
            });
        }

        /// <summary>
        /// Unlike ShowSyncWindow this does not marshal to the dispatcher, so it has to be called on
        /// the UI thread, as GererMiseAJour in AppHelper does. Nothing happens when the window
        /// cannot be resolved.
        /// </summary>
        public void ShowUpdateServiceWindow()
        {
            var updateServiceWindow = _kernel.TryGet<IUpdateServiceWindow>();
            if (updateServiceWindow != null) updateServiceWindow.ShowWindow();
        }


        public void GoToDefaultPage(bool closeAllTabsExceptFirst = true)
        {
            _mediator.Notify(new NavigateToDefaultPageNotification { CloseAllTabsExceptFirst = closeAllTabsExceptFirst });
        }

        /// <summary>
        /// AppHelper implements the handler for this notification type and reacts to Closed, Update
        /// and Minimize.
        /// </summary>
        public void StartNotification(UpdateServiceActionEnum action)
        {
            _mediator.Notify(new UpdateServiceWindowNotification { Action = action });
        }
    }
}
