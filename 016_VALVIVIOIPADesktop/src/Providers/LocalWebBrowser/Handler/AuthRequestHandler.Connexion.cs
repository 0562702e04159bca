using System;
using System.Reflection;
using CefSharp;

namespace VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler
{
    /// <summary>
    /// Connexion et déconnexion demandées par la navigation vers http://togglesignin et
    /// http://togglesignout (DesktopConstant.LocalWebServerRequests).
    /// </summary>
    public partial class AuthRequestHandler
    {
        /// <summary>
        /// Sur togglesignin, arrête la navigation et ouvre la page de connexion (les témoins sont
        /// effacés par le LoginNotification).
        /// </summary>
        private void VerifyIfToggleSignIn(IRequest request, IWebBrowser browser)
        {
            if (request.Url.IndexOf("togglesignin", StringComparison.InvariantCultureIgnoreCase) == -1) return;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), request.Url);

            browser.Stop();
            _notificationHelper.GoToLogInPage(true);
        }

        /// <summary>
        /// Sur togglesignout, arrête la navigation et ouvre la page de déconnexion.
        /// </summary>
        private void VerifyIfToggleSignOut(IRequest request, IWebBrowser browser)
        {
            if (request.Url.IndexOf("togglesignout", StringComparison.InvariantCultureIgnoreCase) == -1) return;

            _log.DebugFormat("{0} Url:{1}", MethodBase.GetCurrentMethod(), request.Url);

            browser.Stop();
            _notificationHelper.GoToLogOutPage();
        }
    }
}
