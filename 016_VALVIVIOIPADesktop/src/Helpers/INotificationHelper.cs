/*
 * Contract through which desktop code drives user feedback and navigation: busy indicator, cancel
 * button, message boxes, login and logout pages, and the sync and update-service windows.
 */
using System.Threading.Tasks;
using System.Windows;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace VALVIVIO.IPA.Desktop.Helpers
{
	public interface INotificationHelper
    {
        Task ClaimsReturned(int guestAgentId, IPAAgentClaims agentClaims);

        void SetBusyIndicator(bool show);

        void SetCancelButtonVisibility(bool show);

        /// <summary>
        /// Only the message is required; the defaults give a null title, closeAppAfter false, an OK
        /// button and no image.
        /// </summary>
        void ShowMessageBox(string message, string title = null, bool closeAppAfter = false,
            bool isMessageBox = true, MessageBoxButton boutonBoxButton = MessageBoxButton.OK,
            MessageBoxImage imageBoxImage = MessageBoxImage.None);

        void GoToLogInPage(bool clearCookies, bool createTab = false);

        void GoToLogOutPage();

        void ShowSyncWindow();

        void ShowUpdateServiceWindow();

        void GoToDefaultPage(bool closeAllTabsExceptFirst = true);

        void StartNotification(UpdateServiceActionEnum action);
    }
}
