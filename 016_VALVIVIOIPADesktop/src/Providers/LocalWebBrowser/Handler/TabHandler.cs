/*
 * Decides what happens when a CefSharp browser tries to open a popup or close. Popups never get a
 * new browser window; instead, their URL is either handed to the download-and-open handler, opened
 * in the system browser when it is external, or loaded into a tab on the UI dispatcher. When a
 * browser closes and only one tab remains, that tab is hidden rather than removed. The two private
 * helpers check connectivity and explicit external-call URLs.
 */
using CefSharp;
using VALVIVIO.IPA.Desktop.Constants;
using VALVIVIO.IPA.Desktop.Helpers;
using VALVIVIO.IPA.Desktop.Providers.Tabs;
using FendeVan.Desktop.CoreNew.Helpers;
using FendeVan.Desktop.CoreNew.Providers.WebServer;
using Ninject;
using Ninject.Parameters;
using System;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler
{
    public class TabHandler : ILifeSpanHandler
    {
        private readonly Common.Logging.ILog _log = Common.Logging.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly ITabsProvider _tabsProvider;
        private readonly IWebServerProvider _webServerProvider;
        private readonly INotificationHelper _notificationHelper;
        private readonly IDownloadAndOpenHandler _downloadAndOpenHandler;
        private readonly IUrlHelper _urlHelper;

        public TabHandler(IKernel kernel, ITabsProvider tabsProvider, IWebServerProvider webServerProvider, INotificationHelper notificationHelper, string tempFileDownloadPath, IUrlHelper urlHelper)
        {
            _tabsProvider = tabsProvider;
            _webServerProvider = webServerProvider;
            _notificationHelper = notificationHelper;
            _urlHelper = urlHelper;
            // Resolved from the Ninject kernel, with the temporary download path passed as the
            // constructor argument named tempFileDownloadPath.
            _downloadAndOpenHandler = kernel.TryGet<IDownloadAndOpenHandler>(new ConstructorArgument("tempFileDownloadPath", tempFileDownloadPath));

        }

        /// <summary>
        /// Always returns true with no new browser, which tells CefSharp to cancel its own popup.
        /// </summary>
        public bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser)
        {
            newBrowser = null;
            
            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), targetUrl);

            var externalRequest = targetUrl.IndexOf(_webServerProvider.GetLocalBaseAddress, StringComparison.InvariantCultureIgnoreCase) == -1;

            // Download-and-open URLs are tested first, so they are never routed to a tab or the
            // system browser.
            if (_downloadAndOpenHandler.VerifyIfDownloadAndOpen(targetUrl))
                return true;

            if (_urlHelper.VerifierSiUrlExterne(targetUrl))
            {
                BrowserHelper.Open(targetUrl);
            }
            else
            {
                // The tab control is a WPF object, so navigation is marshalled onto the tabs
                // provider's dispatcher.
                _tabsProvider.Dispatcher.Invoke(() => _tabsProvider.Navigate(targetUrl, true));
            }

            return true;
        }

        public void OnBeforeClose(IWebBrowser browserControl, IBrowser browser)
        {
            _log.DebugFormat("{0}", MethodBase.GetCurrentMethod());

            try
            {
                // Both reading and changing the tab control happen inside one dispatcher call, so
                // the count and the change see the same state.
                _tabsProvider.Dispatcher.Invoke(() =>
                {
                    var tabControl = _tabsProvider.TabControl;
                    // With a single tab left, it is collapsed rather than removed, so the tab
                    // control keeps its item.
                    if (tabControl.Items.Count == 1)
                    {
                        var item = (System.Windows.Controls.TabItem)tabControl.Items[0];
                        item.Visibility = Visibility.Collapsed;
                    }
                });
            }
            catch (Exception exception)
            {
                _log.Error($"{MethodBase.GetCurrentMethod()} error", exception);
            }
        }

        /// <summary>
        /// Returns false, and allows the request, when the machine is connected, the request is
        /// local, or the URL matches a local web server request. Otherwise it shows a localized
        /// technical-error message and returns true.
        /// </summary>
        private bool VerifyIfInternetConnectionNeeded(string url, bool isExternalRequest)
        {
            var localRequestToStandalone = DesktopConstant.LocalWebServerRequests.Any(r => url.IndexOf(r, StringComparison.InvariantCultureIgnoreCase) > 0);

            if ((InternetHelper.Connected() || !isExternalRequest) | localRequestToStandalone)
                return false;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), url);

            // Labels are localized using the UI thread's current culture, not the culture of the
            // calling thread.
            var currentCulture = Application.Current.Dispatcher.Thread.CurrentUICulture;
            _notificationHelper.ShowMessageBox(ResourceHelper.GetLabel("message.erreur_technique", currentCulture), ResourceHelper.GetLabel("message.erreur", currentCulture), false, true, MessageBoxButton.OK, MessageBoxImage.None);

            return true;
        }

        private bool VerifyIfExternalCallRequested(string url, bool isExternalRequest)
        {
            // Only external URLs containing "extreq", matched case-insensitively, are sent to the
            // system browser.
            if (!isExternalRequest || url.IndexOf("extreq", StringComparison.InvariantCultureIgnoreCase) == -1)
                return false;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), url);
            BrowserHelper.Open(url);

            return true;
        }

        public void OnAfterCreated(IWebBrowser browserControl, IBrowser browser)
        {
        }

        /// <summary>
        /// Returning false leaves CefSharp's default close behaviour in place.
        /// </summary>
        public bool DoClose(IWebBrowser browserControl, IBrowser browser)
        {
            return false;
        }
    }
}
