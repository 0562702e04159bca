/*
 * Decides, for each Chromium navigation and resource load, whether it goes ahead, is cancelled or
 * is handled by the desktop app. OnBeforeBrowse sends external non-POST links to the user's own
 * browser and otherwise lets the download-and-open handler decide. OnBeforeResourceLoad first sets
 * headers for authentication and claims requests, then catches the sync and language toggle URLs.
 * OnCertificateError accepts certificate errors only for application hosts that also carry an
 * environment marker. The handler shares the tabs, application, notification and web server
 * providers with the rest of the app and builds the local home page once, when it is constructed.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using CefSharp;
using VALVIVIO.IPA.Desktop.Helpers;
using VALVIVIO.IPA.Desktop.Providers.Tabs;
using Ninject;
using Ninject.Parameters;
using Common.Logging;
using System.Reflection;
using System.Collections.Specialized;
using FendeVan.Desktop.CoreNew.Helpers;
using VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler.Helpers;
using FendeVan.Desktop.CoreNew.Extensions;
using FendeVan.Desktop.CoreNew.Providers.Application;
using FendeVan.Desktop.CoreNew.Providers.WebServer;


namespace VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler
{
    public partial class AuthRequestHandler : IRequestHandler
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IWebServerProvider _webServerProvider;
        private readonly ITabsProvider _tabsProvider;
        private readonly IApplicationProvider _applicationProvider;
        private readonly INotificationHelper _notificationHelper;
        private readonly IDownloadAndOpenHandler _downloadAndOpenHandler;
        private readonly IUpdateHelper _updateHelper;
        private readonly IUrlHelper _urlHelper;
        /// <summary>
        /// Local web server home page for the current UI language; the sync toggle navigates the
        /// tabs back here.
        /// </summary>
        private readonly string _localHomePage;
        private IDownloadHandler _downloadHandler = null;

        public AuthRequestHandler(IKernel kernel, IWebServerProvider webServerProvider,
            ITabsProvider tabsProvider, IApplicationProvider applicationProvider,
            INotificationHelper notificationHelper, IUpdateHelper updateHelper,
            string tempFileDownloadPath, IUrlHelper urlHelper)
        {
            _webServerProvider = webServerProvider;
            _tabsProvider = tabsProvider;
            _applicationProvider = applicationProvider;
            _notificationHelper = notificationHelper;
            _updateHelper = updateHelper;
            _urlHelper = urlHelper;

            // The download path is passed by constructor-argument name, so the bound
            // implementation must take a parameter called tempFileDownloadPath.
            _downloadAndOpenHandler = kernel.TryGet<IDownloadAndOpenHandler>(new ConstructorArgument("tempFileDownloadPath", tempFileDownloadPath));

            // The readonly field has not been assigned yet at this point, so this block always
            // runs and the home page is always built here.
            if (String.IsNullOrWhiteSpace(_localHomePage))
            {
                // The culture is read from the WPF dispatcher thread rather than the calling
                // thread. For a French UI, "fr" gives the local base address combined with "/fr".
                var currentUiCulture = Application.Current.Dispatcher.Thread.CurrentUICulture.TwoLetterISOLanguageName;
                _localHomePage = _webServerProvider.GetLocalBaseAddress.GetAbsoluteUri("/" + currentUiCulture);
            }
        }

        /// <summary>
        /// In CefSharp, returning true cancels the navigation and false lets Chromium proceed.
        /// </summary>
        public bool OnBeforeBrowse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, bool isRedirect)
        {
            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), request.Url);

            // These two checks run on every navigation, before the external-link test, and do not
            // change the return value.
            VerifyIfToggleSignIn(request, browserControl);
            VerifyIfToggleSignOut(request, browserControl);

            // Si n'est pas sur le site du serveur distant et la méthode n'est pas POST on ouvre le site sur le browser de l'utilisateur
            if (_webServerProvider.GetBaseRemoteServerAddress != request.Url && request.Method != "POST" &&
                _urlHelper.VerifierSiUrlExterne(request.Url))
            {
                // Once the URL has been handed to BrowserHelper.Open, returning true stops the
                // embedded browser from also loading it.
                BrowserHelper.Open(request.Url);
                return true;
            }

            // This is reached for the exact remote base address, for POSTs and for URLs the helper
            // does not judge external. The download handler's answer decides whether Chromium
            // cancels.
            return _downloadAndOpenHandler.VerifyIfDownloadAndOpen(request.Url);
        }

        /// <summary>
        /// Returning false cancels the failing request. Only when true is returned is
        /// callback.Continue(true) used to accept the certificate anyway.
        /// </summary>
        public bool OnCertificateError(IWebBrowser browserControl, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback)
        {
            Uri uri;
            // Relative or unparsable URLs and non-HTTPS schemes are never accepted.
            if (!Uri.TryCreate(requestUrl, UriKind.Absolute, out uri) || uri.Scheme != Uri.UriSchemeHttps)
                return false;

            var hostTest = uri.Host.ToLower();

            // Both tests must pass: the lowercased host must contain one of the three markers, and
            // EstHoteApplication must recognise it. A host containing "dev" that is not an
            // application host is still rejected.
            if ((hostTest.Contains("-syst") || hostTest.Contains("-fonc") || hostTest.Contains("dev")) && EstHoteApplication(uri))
            {
                callback.Continue(true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks the host against the remote server host, then the two configured base addresses,
        /// then one fixed development authentication host. Every comparison ignores case.
        /// </summary>
        private bool EstHoteApplication(Uri uri)
        {
            var remoteHost = _webServerProvider.GetRemoteServerHost;
            // The authority comparison covers a remote host configured with a port, since
            // Uri.Authority includes the port when it is not the scheme default.
            if (string.Equals(uri.Host, remoteHost, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(uri.Authority, remoteHost, StringComparison.OrdinalIgnoreCase))
                return true;

            // Base addresses that do not parse as absolute URIs are skipped rather than failing
            // the check.
            foreach (var baseAddress in new[] { _webServerProvider.GetBaseRemoteServerAddress, _webServerProvider.GetBaseClaimsDesktopAddress })
            {
                Uri adresse;
                if (Uri.TryCreate(baseAddress, UriKind.Absolute, out adresse) &&
                    string.Equals(adresse.Host, uri.Host, StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            return string.Equals(uri.Host, "auth-dev.insurer.example", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The order matters. Headers are set before the toggle checks, and the first toggle that
        /// returns Cancel stops the load without running the remaining checks.
        /// </summary>
        public CefReturnValue OnBeforeResourceLoad(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback)
        {
            // This runs before the claims check. Both assign a new header collection, so a URL
            // matching both ends up with only the Accept header.
            AjouterHeadersLangueAuthentification(request);

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), request.Url);

            VerifyIfClaimsDesktopCall(request);

            if (VerifyIfToggleSync(request, browserControl) == CefReturnValue.Cancel)
            {
                return CefReturnValue.Cancel;
            }

            if (VerifyIfToggleLang(browserControl, request) == CefReturnValue.Cancel)
            {
                return CefReturnValue.Cancel;
            }

            return CefReturnValue.Continue;
        }

        /// <summary>
        /// Only GET requests are affected. The request's whole header collection is replaced by a
        /// single Accept-Language taken from the localization engine's culture, not the dispatcher
        /// thread's.
        /// </summary>
        private void AjouterHeadersLangueAuthentification(IRequest request)
        {
            if ((request.Url.IndexOf("auth.insurer.example", StringComparison.InvariantCultureIgnoreCase) != -1 ||
                 request.Url.IndexOf("auth-dev.insurer.example", StringComparison.InvariantCultureIgnoreCase) != -1 ||
                 request.Url.IndexOf("Initialisation/InitContexte/?firstconnect=true", StringComparison.InvariantCultureIgnoreCase) != -1)
                && request.Method == "GET")
            {
                NameValueCollection headers = new NameValueCollection();

                var cultureInfo = WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture;

                // Uses the full culture name, e.g. "fr-CA", rather than the two-letter code used
                // for the home page.
                headers.Add("Accept-Language", cultureInfo.Name);

                request.Headers = headers;
            }
        }

        /// <summary>
        /// Any request whose URL contains the claims base address gets its headers replaced by a
        /// lone Accept: application/json.
        /// </summary>
        private void VerifyIfClaimsDesktopCall(IRequest request)
        {
            if (request.Url.IndexOf(_webServerProvider.GetBaseClaimsDesktopAddress, StringComparison.InvariantCultureIgnoreCase) == -1) return;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), request.Url);

            var headers = new NameValueCollection { { "Accept", "application/json" } };

            request.Headers = headers;
        }

        /// <summary>
        /// Once the URL contains "togglesync", the load is always cancelled, whichever branch runs.
        /// </summary>
        private CefReturnValue VerifyIfToggleSync(IRequest request, IWebBrowser browser)
        {
            if (request.Url.IndexOf("togglesync", StringComparison.InvariantCultureIgnoreCase) == -1) return CefReturnValue.Continue;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), request.Url);

            // If the sync window may be opened, it is shown and the tabs return to the local home
            // page. Otherwise only a warning box is shown.
            if (_updateHelper.CanAccessToSyncWindow())
            {
                _notificationHelper.ShowSyncWindow();

                _tabsProvider.Navigate(_localHomePage);
            }
            else
            {
                MessageBox.Show(Properties.Resources.synchronisation_update, Properties.Resources.dialog_avertissement_titre, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            return CefReturnValue.Cancel;
        }

        /// <summary>
        /// URLs containing "ChangeLanguage" are accepted only from a link click. Any other
        /// transition type is cancelled.
        /// </summary>
        private CefReturnValue VerifyIfToggleLang(IWebBrowser browser, IRequest request)
        {
            if (request.Url.IndexOf("ChangeLanguage", StringComparison.InvariantCultureIgnoreCase) == -1)
                return (CefReturnValue.Continue);


            if (request.TransitionType != TransitionType.LinkClicked)
            {
                return CefReturnValue.Cancel;
            }
            else
            {
                // Takes the last five characters as the culture; ".../ChangeLanguage/en-CA" gives
                // "en-CA". The URL always contains "ChangeLanguage", so it is long enough for
                // Substring.
                var culture = request.Url.Substring(request.Url.Length - 5, 5);
                // If the culture matches the current UI culture, nothing is watched and the page
                // simply loads.
                if (!Application.Current.Dispatcher.Thread.CurrentUICulture.Name.Equals(culture, StringComparison.InvariantCultureIgnoreCase))
                {
                    _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), request.Url);

                    // ChangementLangueHelper.SurveillerFinChangement is given the browser, the
                    // target culture and the tabs and application providers. The load itself still
                    // continues.
                    ChangementLangueHelper.SurveillerFinChangement(browser, culture, _tabsProvider, _applicationProvider);
                }

                return CefReturnValue.Continue;
            }
        }

        //Gets invoked when the url is about to be opened on a tab or window other than the browser's own
        public bool OnOpenUrlFromTab(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, WindowOpenDisposition targetDisposition, bool userGesture)
        {
            // Returning false leaves new-tab and new-window requests to CefSharp's default
            // handling.
            return false;
        }

        //Called on the UI Thread
        public void OnPluginCrashed(IWebBrowser browserControl, IBrowser browser, string pluginPath)
        {
        }

        public bool GetAuthCredentials(IWebBrowser browserControl, IBrowser browser, IFrame frame, bool isProxy, string host, int port, string realm,
            string scheme, IAuthCallback callback)
        {
            // Returns true for every authentication challenge, proxy or not, without calling the
            // callback.
            return (true);
        }

        public void OnRenderProcessTerminated(IWebBrowser browserControl, IBrowser browser, CefTerminationStatus status)
        {
            
        }

        public bool OnQuotaRequest(IWebBrowser browserControl, IBrowser browser, string originUrl, long newSize, IRequestCallback callback)
        {
            // Returns true for any requested size without calling the callback.
            return true;
        }

        public void OnResourceRedirect(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, ref string newUrl)
        {
        }

        public bool OnProtocolExecution(IWebBrowser browserControl, IBrowser browser, string url)
        {
            // Returning true lets Chromium pass URLs with unhandled protocols to the operating
            // system.
            return true;
        }

        public void OnRenderViewReady(IWebBrowser browserControl, IBrowser browser)
        {
        }

        public bool OnResourceResponse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            // Returning false lets every response continue unchanged.
            return false;
        }

        public IResponseFilter GetResourceResponseFilter(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            // Returning null means no response body is ever filtered.
            return null;
        }

        public void OnResourceLoadComplete(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response, UrlRequestStatus status, long receivedContentLength)
        {
        }
    }
}
