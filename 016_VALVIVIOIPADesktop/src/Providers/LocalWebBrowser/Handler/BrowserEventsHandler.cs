/*
 * Reacts to the embedded browser's frame load events to drive the busy indicator, hide the browser
 * while remote pages load and route each finished page. When a load starts, the busy indicator
 * comes on for non-local URLs, and the browser is hidden while claims or remote server addresses
 * load. When a load ends, a claims page has its body read as agent claims, while a return to the
 * remote base address starts re-authentication. Connection error pages, HTTP 500 and loss of
 * internet stop the browser and show an error. A retry counter limits re-authentication and is
 * reset when the claims page loads. The browser is always made visible again afterwards.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using CefSharp;
using CefSharp.Wpf;
using VALVIVIO.IPA.Desktop.Helpers;
using VALVIVIO.IPA.Desktop.Providers.Tabs;
using Common.Logging;
using System.Reflection;
using System.Configuration;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Desktop.CoreNew.Helpers;
using FendeVan.Desktop.CoreNew.Providers.Application;
using FendeVan.Desktop.CoreNew.Providers.WebServer;

namespace VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler
{
    public class BrowserEventsHandler : IBrowserEventsHandler
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Address prefix that Chromium reports for its own connection error page; matching it
        /// means the real page never loaded.
        /// </summary>
        private const string ConnectionErrorReturnUrl = "data:text/html,chromewebdata";
        private const string AboutBlankReturnUrl = "about:blank";

        private readonly ITabsProvider _tabsProvider;
        private readonly IWebServerProvider _webServerProvider;
        private readonly IApplicationProvider _applicationProvider;
        private readonly INotificationHelper _notificationHelper;

        /// <summary>
        /// Taken from the RetryAuthMaxCount app setting. Falls back to 6 when the setting is
        /// missing or not an integer.
        /// </summary>
        private readonly int _retryAuthMaxCount;
        /// <summary>
        /// Kept only for logging when claims extraction fails.
        /// </summary>
        private string _lastLocalRequestedUrl;
        /// <summary>
        /// Counts consecutive re-authentication attempts. Reset to 0 whenever the claims page
        /// loads.
        /// </summary>
        private int _retryAuthCounter;

        public BrowserEventsHandler(ITabsProvider tabsProvider, IWebServerProvider webServerProvider,
            IApplicationProvider applicationProvider, INotificationHelper notificationHelper)
        {
            _tabsProvider = tabsProvider;
            _webServerProvider = webServerProvider;
            _applicationProvider = applicationProvider;
            _notificationHelper = notificationHelper;

            if (!int.TryParse(ConfigurationManager.AppSettings["RetryAuthMaxCount"], out _retryAuthMaxCount))
            {
                _retryAuthMaxCount = 6;
            }
        }

        public void GetBrowserControlFrameLoadStart(object sender, FrameLoadStartEventArgs args)
        {
            var browser = (ChromiumWebBrowser)sender;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), args.Url);

            // Local URLs are remembered but do not turn the busy indicator on.
            if (!VerifyIfLocalUrlRequest(args.Url))
            {
                _notificationHelper.SetBusyIndicator(true);
            }
            // Masquer l'affichage du browser, pour ouvrir la connexion avant l'affichage dans le browser
            VerifyIfBrowserNeedsToBeHidden(args.Url, browser);
        }

        public void GetBrowserControlFrameLoadEnd(object sender, FrameLoadEndEventArgs args)
        {
            var browser = (ChromiumWebBrowser)sender;
            var url = args.Url;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), args.Url);

            // VerifyIfClaimsDesktopCall returns false in both branches, so the checks below run
            // for claims URLs as well.
            if (!VerifyIfClaimsDesktopCall(url, browser))
            {
                // A load of the remote base address triggers re-authentication and skips the error
                // checks, but still reaches the busy indicator and visibility steps.
                if (VerifyIfRemoveUrlReturned(url, browser)) return;

                // The checks short-circuit in order: connection error page, then HTTP 500, then
                // the internet check. Only the first one that applies shows a message box.
                if (!VerifyIfInvalidUrlReturned(url, browser) && !VerifyIfServerErrorReturned(args.HttpStatusCode, browser))
                {
                    VerifyIfInternetConnectionNeeded(url, browser);
                }
            }

            // The busy indicator stays on only when about:blank has loaded and is turned off for
            // every other URL.
            _notificationHelper.SetBusyIndicator(url.IndexOf(AboutBlankReturnUrl, StringComparison.InvariantCultureIgnoreCase) > -1);

            // Frame events do not arrive on the WPF thread, so visibility is changed through the
            // tabs provider's dispatcher. This undoes any hiding done at load start.
            _tabsProvider.Dispatcher.Invoke(new Action(() =>
            {
                if (browser.Visibility == Visibility.Hidden)
                {
                    browser.Visibility = Visibility.Visible;
                }
            }));
        }

        public void GetBrowserControlLoadError(object sender, LoadErrorEventArgs e)
        {
        }

        #region Méthodes privées

        private bool VerifyIfLocalUrlRequest(string url)
        {
            // A comparison with -1 or less is the same as "not found", since IndexOf never returns
            // below -1.
            if (url.IndexOf(_webServerProvider.GetLocalBaseAddress, StringComparison.InvariantCultureIgnoreCase) <= -1) return false;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), url);

            _lastLocalRequestedUrl = url;

            return true;
        }

        /// <summary>
        /// Hides the browser when the URL contains the claims base address, the remote base address
        /// or the remote host, so those pages are not shown while loading.
        /// </summary>
        private void VerifyIfBrowserNeedsToBeHidden(string url, ChromiumWebBrowser browser)
        {
            if (url.IndexOf(_webServerProvider.GetBaseClaimsDesktopAddress, StringComparison.InvariantCultureIgnoreCase) == -1
                && url.IndexOf(_webServerProvider.GetBaseRemoteServerAddress, StringComparison.InvariantCultureIgnoreCase) == -1
                && url.IndexOf(_webServerProvider.GetRemoteServerHost, StringComparison.InvariantCultureIgnoreCase) == -1) return;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), url);

            _tabsProvider.Dispatcher.Invoke(() => browser.Visibility = Visibility.Hidden);
        }

        private bool VerifyIfClaimsDesktopCall(string url, ChromiumWebBrowser browser)
        {
            if (url.IndexOf(_webServerProvider.GetBaseClaimsDesktopAddress, StringComparison.InvariantCultureIgnoreCase) == -1) return false;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), url);

            // Claims extraction is queued on the dispatcher and not awaited, so the rest of the
            // load-end handling runs before the claims are read.
            _tabsProvider.Dispatcher.InvokeAsync(async () => await ExtractAgentClaimsAndNotify(browser));
            // The counter is reset as soon as a claims URL finishes loading, before the claims are
            // known to deserialise.
            _retryAuthCounter = 0;
            return false;
        }

        private bool VerifyIfRemoveUrlReturned(string url, ChromiumWebBrowser browser)
        {
            if (url.IndexOf(_webServerProvider.GetBaseRemoteServerAddress, StringComparison.InvariantCultureIgnoreCase) == -1) return false;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), url);
            _log.Debug("Trying to re-authenticate");

            // Returning true after this stops FrameLoadEnd from running the error checks for this
            // load.
            ReAuthentication(browser);
            
            return true;
        }


        private bool VerifyIfInvalidUrlReturned(string url, ChromiumWebBrowser browser)
        {
            if (url.IndexOf(ConnectionErrorReturnUrl, StringComparison.InvariantCultureIgnoreCase) <= -1) return false;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), url);

            browser.Stop();
            _notificationHelper.SetBusyIndicator(false);
            _notificationHelper.ShowMessageBox(Properties.Resources.message_erreur_technique, Properties.Resources.message_erreur);
            return true;
        }
        
        /// <summary>
        /// Only status 500 is treated as a server error; other 4xx and 5xx codes pass through to
        /// the internet check.
        /// </summary>
        private bool VerifyIfServerErrorReturned(int httpStatusCode, ChromiumWebBrowser browser)
        {
            if (httpStatusCode != 500) return false;

            browser.Stop();
            _notificationHelper.SetBusyIndicator(false);

            _log.DebugFormat("{0} ErrorCode:{1}", MethodBase.GetCurrentMethod(), httpStatusCode);
            _notificationHelper.ShowMessageBox(Properties.Resources.message_erreur_technique, Properties.Resources.message_erreur);
            return true;
        }

        private bool VerifyIfInternetConnectionNeeded(string url, ChromiumWebBrowser browser)
        {
            // An error is shown only when the machine is offline and the URL is neither
            // about:blank nor a local server address.
            if (InternetHelper.Connected() ||
                url.IndexOf(AboutBlankReturnUrl, StringComparison.InvariantCultureIgnoreCase) > -1 ||
                url.IndexOf(_webServerProvider.GetLocalBaseAddress, StringComparison.InvariantCultureIgnoreCase) > -1) return false;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), url);

            browser.Stop();
            _notificationHelper.SetBusyIndicator(false);
            // Labels come from ResourceHelper rather than Properties.Resources, unlike the other
            // error boxes.
            _notificationHelper.ShowMessageBox(ResourceHelper.GetLabel("message.erreur_technique"), ResourceHelper.GetLabel("message.erreur"), false);

            return true;
        }

        private void ReAuthentication(ChromiumWebBrowser browser)
        {
            // With the default maximum of 6, the first six remote-address loads each send the user
            // to the login page. The seventh stops the browser and shows a technical error
            // instead.
            if (_retryAuthCounter < _retryAuthMaxCount)
            {
                _retryAuthCounter++;

                // The null check guards only this branch; the else branch calls Stop directly.
                if (browser != null) browser.Stop();

                _notificationHelper.GoToLogInPage(false);
            }
            else
            {
                browser.Stop();
                _notificationHelper.SetBusyIndicator(false);

                _log.Error("Re-authentication retries reached.");
                _notificationHelper.ShowMessageBox(Properties.Resources.message_erreur_technique, Properties.Resources.message_erreur);
            }
        }

        private async Task ExtractAgentClaimsAndNotify(ChromiumWebBrowser browser)
        {
            try
            {
                // The finished page source is read before the browser is stopped and hidden on the
                // dispatcher.
                var response = await browser.GetSourceAsync();
                _tabsProvider.Dispatcher.Invoke(() =>
                {
                    browser.Stop();
                    browser.Visibility = Visibility.Hidden;
                });
                // The non-greedy pattern removes each tag separately, so
                // "<html><body><pre>{...}</pre></body></html>" becomes "{...}", leaving only the
                // JSON text.
                var responseString = Regex.Replace(response, @"<.*?>", string.Empty);

                _log.Debug($"ApplicationWindow_UserAuthentication => json length : {responseString.Length}");

                var serializer = new DataContractJsonSerializer(typeof(IPAAgentClaims));
                var stream = new MemoryStream(Encoding.UTF8.GetBytes(responseString));
                // The guest agent is fetched before the JSON is parsed. Its AgentId is passed
                // along with the claims.
                var guestAgent = await _applicationProvider.GetAgentAsync("Guest");
                var responseObject = (IPAAgentClaims)serializer.ReadObject(stream);
                
                await _notificationHelper.ClaimsReturned(guestAgent.AgentId, responseObject);
            }
            catch (Exception exception)
            {
                // Any failure in reading, lookup or deserialisation ends here. The current and
                // last local URLs are logged, an invalid-token message is shown and the cancel
                // button is hidden.
                _log.DebugFormat("ApplicationWindow_UserAuthentication => Current navigate URL : {0},", browser.Address);
                _log.DebugFormat("ApplicationWindow_UserAuthentication => Last local navigate URL : {0},", _lastLocalRequestedUrl);
                _log.Error($"ApplicationWindow_UserAuthentication => Unable to deserialize the claims in ApplicationPresenter request handler. See exception for details.", exception);
                _notificationHelper.ShowMessageBox(Properties.Resources.jeton_invalide, Properties.Resources.message_erreur);
                _notificationHelper.SetCancelButtonVisibility(false);
            }
        }

        #endregion
    }
}
