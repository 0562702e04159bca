/*
 * Applies a language change in the desktop shell once the browser reports a loading-state change.
 * A static method creates a watcher instance for the given culture name and subscribes it to the
 * browser's LoadingStateChanged event. When the event fires, the watcher raises the application's
 * language-changed notification and switches every tab's culture, then unsubscribes itself.
 */
using CefSharp;
using System;
using System.Globalization;
using Common.Logging;
using System.Reflection;
using WPFLocalizeExtension.Engine;
using VALVIVIO.IPA.Desktop.Providers.Tabs;
using FendeVan.Desktop.CoreNew.Providers.Application;

namespace VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler.Helpers
{
    internal class ChangementLangueHelper
    {
        private readonly IApplicationProvider _applicationProvider;
        private readonly ITabsProvider _tabsProvider;
        private readonly string _cultureName;
        private readonly IWebBrowser _browser;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private ChangementLangueHelper(IWebBrowser browser, string cultureName, ITabsProvider tabsProvider, IApplicationProvider applicationProvider)
        {
            _browser = browser;
            _cultureName = cultureName;
            _tabsProvider = tabsProvider;
            _applicationProvider = applicationProvider;
        }


        public static void SurveillerFinChangement(IWebBrowser browser, string cultureName, ITabsProvider tabsProvider, IApplicationProvider applicationProvider)
        {
            // The browser's event subscription is the only reference kept to this instance, which
            // keeps it alive until it unsubscribes.
            var surveillant = new ChangementLangueHelper(browser, cultureName, tabsProvider, applicationProvider);
            browser.LoadingStateChanged += surveillant.Browser_LoadingStateChanged;
        }

        /// <summary>
        /// Runs on the first loading-state event of either kind, because IsLoading is not checked.
        /// </summary>
        private void Browser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            try
            {
                // A neutral name becomes a specific culture, e.g. "fr" gives fr-FR, and tabs
                // receive its two-letter name "fr".
                var culture = CultureInfo.CreateSpecificCulture(_cultureName);

                _tabsProvider.Dispatcher.Invoke(() => _applicationProvider.RaiseLanguageChanged(System.Windows.Application.Current.Dispatcher.Thread, LocalizeDictionary.Instance, culture));
                _tabsProvider.ChangeCultureForTabs(culture.TwoLetterISOLanguageName);

                // Unsubscribing comes last, so if any step above throws, the exception is logged,
                // the handler stays attached and the next loading-state event retries.
                _browser.LoadingStateChanged -= Browser_LoadingStateChanged;
            }
            catch (Exception exception)
            {
                _log.Error(exception);
            }
        }       
    }
}
