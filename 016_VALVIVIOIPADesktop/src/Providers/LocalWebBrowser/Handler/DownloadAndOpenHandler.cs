/*
 * Decides whether a browser URL should be handed to the helper to download and open instead of
 * being loaded, returning true when it was handed off.
 */
using System;
using System.Reflection;
using CefSharp;
using Common.Logging;
using VALVIVIO.IPA.Desktop.Helpers;
using FendeVan.Desktop.CoreNew.Providers.WebServer;

namespace VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler
{
    public class DownloadAndOpenHandler : IDownloadAndOpenHandler
    {
        private readonly IWebServerProvider _webServerProvider;
        private readonly ILocalWebBrowserHelper _localWebBrowserHelper;
        private readonly INotificationHelper _notificationHelper;
        private readonly string _tempFileDownloadPath;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The temporary download path is fixed here and passed on to every download the handler
        /// starts.
        /// </summary>
        public DownloadAndOpenHandler(IWebServerProvider webServerProvider, ILocalWebBrowserHelper localWebBrowserHelper, string tempFileDownloadPath, INotificationHelper notificationHelper)
        {
            _webServerProvider = webServerProvider;
            _localWebBrowserHelper = localWebBrowserHelper;
            _tempFileDownloadPath = tempFileDownloadPath;
            _notificationHelper = notificationHelper;
        }

        /// <summary>
        /// Delegates to the string overload with the request's URL.
        /// </summary>
        public bool VerifyIfDownloadAndOpen(IRequest request)
        {
            return VerifyIfDownloadAndOpen(request.Url);
        }

        public bool VerifyIfDownloadAndOpen(string url)
        {
            // Report-generation URLs are checked first, so they take this path even when they
            // would also match the local-file test below.
            if (url.Contains("GenererRapportIllustration"))
            {
                // The busy indicator is switched on before the hand-off, and the notification
                // helper is passed along with the report download.
                _notificationHelper.SetBusyIndicator(true);
                _localWebBrowserHelper.DownloadAndOpenReport(url, _tempFileDownloadPath, _notificationHelper);
                return true;
            }
            else if (url.IndexOf(_webServerProvider.GetLocalBaseAddress, StringComparison.InvariantCultureIgnoreCase) != -1 && (url.IndexOf(".pdf", StringComparison.InvariantCultureIgnoreCase) != -1 || url.IndexOf(".xlsx", StringComparison.InvariantCultureIgnoreCase) != -1))
            {
                // Reached only when the URL contains the local server base address and also ".pdf"
                // or ".xlsx" anywhere, all compared case-insensitively; e.g. a local address
                // ending in "Report.PDF?x=1" matches.
                _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), url);
                _localWebBrowserHelper.DownloadAndOpen(url, _tempFileDownloadPath);
                return true;
            }

            // Any other URL returns false and is left alone here.
            return false;
        }
    }
}
