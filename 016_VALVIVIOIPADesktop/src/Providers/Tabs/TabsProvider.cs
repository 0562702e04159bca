/*
 * Manages a WPF TabControl whose tabs each hold a Chromium browser, creating, navigating,
 * relabelling and closing them. TabControl and Dispatcher are set as properties after construction
 * and must be assigned before use, since most methods reach the controls through
 * Dispatcher.Invoke. New browsers get their download, request and life span handlers from the
 * Ninject kernel, each offered the temporary download path as a constructor argument. A new tab is
 * created hidden; once a second tab exists, the first tab is made visible and titled
 * "Illustration".
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using CefSharp;
using VALVIVIO.IPA.Desktop.Helpers;
using VALVIVIO.IPA.Desktop.Properties;
using VALVIVIO.IPA.Desktop.Views.Controls.Tab;
using Ninject;
using Ninject.Parameters;
using CefSharp.Wpf;
using Common.Logging;
using System.Reflection;
using VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler;

namespace VALVIVIO.IPA.Desktop.Providers.Tabs
{
    public class TabsProvider : ITabsProvider
    {
        #region Dependencies

        private readonly IKernel _kernel;
        private readonly INotificationHelper _notificationHelper;
        private readonly string _tempFileDownloadPath;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion Dependencies
        public TabsProvider(IKernel kernel, INotificationHelper notificationHelper, string tempFileDownloadPath)
        {
            _kernel = kernel;
            _notificationHelper = notificationHelper;
            _tempFileDownloadPath = tempFileDownloadPath;
        }

        public TabControl TabControl { get; set; }
        public Dispatcher Dispatcher { get; set; }

        /// <summary>
        /// A relative URL only shows a message and clears the busy indicator set first.
        /// </summary>
        public void Navigate(string url, bool createTab = false)
        {
            _notificationHelper.SetBusyIndicator(true);

            var uri = new Uri(url, UriKind.RelativeOrAbsolute);

            if (!uri.IsAbsoluteUri)
            {
                Dispatcher.Invoke(() => MessageBox.Show("The Address URI must be absolute eg. 'http://www.google.com'"));
                _notificationHelper.SetBusyIndicator(false);
            }
            else
            {
                // With no selected browser, or when createTab is asked for, a new tab is opened;
                // otherwise the selected tab's browser is pointed at the URL on the UI thread.
                var browser = GetCurrentBrowser();

                if (browser == null || createTab)
                    CreateTab(uri.AbsoluteUri);
                else
                    Dispatcher.Invoke(() => { browser.Address = uri.AbsoluteUri; });
            }
        }

        /// <summary>
        /// Closes the selected tab, if any, then selects the last remaining tab; e.g. with three
        /// tabs and the second closed, the former third tab, now at index 1, is selected.
        /// </summary>
        public void CloseTab()
        {
            var currentTab = GetCurrentTab();
            if (currentTab != null)
                CloseTab(currentTab);
            if (TabControl.Items.Count > 0)
                TabControl.SelectedIndex = TabControl.Items.Count - 1;
        }

        public void ReloadAllTabs()
        {
            // Every tab's content is cast to ChromiumWebBrowser, so each tab must hold a browser;
            // this runs on the calling thread without going through the dispatcher.
            foreach (var cb in TabControl.Items.Cast<TabItem>().Select(tabItem => (ChromiumWebBrowser)tabItem.Content))
            {
                cb.Reload();
            }
        }

        public void SetTabTitle(string title = null, bool keepTabPrefix = false)
        {
        }

        public void CloseAllTabs(bool skipFirstTab = false)
        {
            var numberTabsToCloseStack = TabControl.Items.Count;
            // Walks from the last index down so removals never shift indices still to be visited;
            // with skipFirstTab the loop stops at index 1, e.g. four tabs close indices 3, 2 and
            // 1.
            for (var i = numberTabsToCloseStack - 1; i >= (skipFirstTab ? 1 : 0); i--)
            {
                var tabItem = (TabItem)TabControl.Items[i];
                CloseTab(tabItem);
            }

            // A full close returns here or at the next check; only when skipFirstTab kept a tab is
            // it reselected and the cancel button hidden.
            if (TabControl.Items.Count <= 0)
                return;

            if (!skipFirstTab)
                return;

            Dispatcher.Invoke(() =>
            {
                ((TabItem)TabControl.Items[0]).IsSelected = true;
            });

            _notificationHelper.SetCancelButtonVisibility(false);
        }

        public void ChangeCultureForTabs(string twoLetterIsoLanguageName)
        {
            Dispatcher.Invoke(() =>
            {
                foreach (TabItem tabItem in TabControl.Items)
                {
                    var browser = (ChromiumWebBrowser)tabItem.Content;

                    var builder = new UriBuilder(browser.Address);
                    // UriBuilder.Query includes the leading '?', which is stripped before editing.
                    var query = string.IsNullOrEmpty(builder.Query) ? "" : builder.Query.Substring(1);

                    // An existing lang value is swapped only between en and fr: "fr" turns lang=en
                    // into lang=fr, any other language turns lang=fr into lang=en. Without a lang
                    // parameter one is appended, e.g. "?a=1" with "en" becomes "a=1&lang=en".
                    if (builder.Query.IndexOf("lang=", StringComparison.Ordinal) >= 0)
                    {
                        builder.Query = twoLetterIsoLanguageName.Equals("fr", StringComparison.InvariantCultureIgnoreCase) ? query.Replace("lang=en", "lang=fr") : query.Replace("lang=fr", "lang=en");
                    }
                    else
                    {
                        query += $"{(!string.IsNullOrEmpty(builder.Query) ? "&" : string.Empty)}lang={twoLetterIsoLanguageName}";
                        builder.Query = query;
                    }

                    browser.Address = builder.ToString();
                    browser.Reload();
                }
            });
        }

        public bool CurrentBrowserAddressContainsLocalAddress()
        {
            var currentBrowser = GetCurrentBrowser();
            if (currentBrowser == null || currentBrowser.Address == null) return false;
            // Matches "localhost" anywhere in the address, case-insensitively; no selected tab, no
            // browser or no address counts as not local.
            return currentBrowser.Address.ToLower().IndexOf("localhost", StringComparison.InvariantCultureIgnoreCase) > -1;
        }

        public void ShowDevToolsForCurrentTab()
        {            
            var currentBrowser = GetCurrentBrowser();
            // Does nothing while there is no selected browser or it has no address.
            if (currentBrowser == null || currentBrowser.Address == null) return;
            currentBrowser.ShowDevTools();
        }

        public void DisposeTabsProvider()
        {
            // Closing every tab also disposes each tab's browser through the private CloseTab.
            CloseAllTabs();
        }

        private void AjusterNomOnglet(CloseableTab tabItem, string url)
        {
            var urlsAide = new[]
            {
                "aide.html",
                "help.html"
            };

            var urlsProfilInvestisseur = new[]
            {
                "Profil_investisseur.pdf",
                "Risk_tolerance_profile.pdf"
            };

            // The title is chosen by substring match, help pages first, then the investor profile
            // PDFs; any other URL keeps the tab's current title.
            if (urlsAide.Any(url.Contains))
            {
                tabItem.Title = Resources.onglet_aide;
            }
            else if (urlsProfilInvestisseur.Any(url.Contains))
            {
                tabItem.Title = Resources.onglet_profil_investisseur;
            }
        }

        private void CreateTab(string url)
        {
            // Created collapsed so the tab stays hidden until its browser is initialized.
            var tabItem = new CloseableTab
            {
                Visibility = System.Windows.Visibility.Collapsed
            };

            var browser = new ChromiumWebBrowser();

            // Runs before the new tab is added, so the first tab is relabelled only if two or more
            // tabs already exist; it runs again once the browser is initialized.
            SetDefaultTabTitle();

            AjusterNomOnglet(tabItem, url);

            // Ninject's TryGet returns null when no binding resolves, and that null is assigned to
            // the browser as is.
            var downloadHandler = _kernel.TryGet<IDownloadHandler>(new ConstructorArgument("tempFileDownloadPath", _tempFileDownloadPath));
            var requestHandler = _kernel.TryGet<IRequestHandler>(new ConstructorArgument("tempFileDownloadPath", _tempFileDownloadPath));
            var liftSpanHandler = _kernel.TryGet<ILifeSpanHandler>(new ConstructorArgument("tempFileDownloadPath", _tempFileDownloadPath));

            var browserEventHandler = _kernel.TryGet<IBrowserEventsHandler>();

            // Address, visibility, selection and focus are applied only after the browser raises
            // Initialized, queued on the dispatcher; the new tab is shown only if it is not the
            // sole tab.
            browser.Initialized += (sender, args) => Dispatcher.BeginInvoke((Action)(() =>
            {
                browser.Address = url;
                tabItem.Visibility = TabControl.Items.Count == 1 ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                TabControl.SelectedItem = tabItem;
                tabItem.Focus();
                SetDefaultTabTitle();
            }));

            browser.LifeSpanHandler = liftSpanHandler;
            browser.DownloadHandler = downloadHandler;
            browser.RequestHandler = requestHandler;
            browser.FrameLoadStart += browserEventHandler.GetBrowserControlFrameLoadStart;
            browser.FrameLoadEnd += browserEventHandler.GetBrowserControlFrameLoadEnd;
            browser.LoadError += browserEventHandler.GetBrowserControlLoadError;

            // The tab is added on the UI thread; once more than one tab exists, the first tab is
            // made visible.
            Dispatcher.Invoke(() =>
            {
                tabItem.Content = browser;
                TabControl.Items.Add(tabItem);
                if (TabControl.Items.Count > 1)
                    Dispatcher.Invoke(() => ((TabItem)TabControl.Items[0]).Visibility = System.Windows.Visibility.Visible);
            });
        }

        private TabItem GetCurrentTab()
        {
            // Returns null when nothing is selected or the selection is not a TabItem.
            return Dispatcher.Invoke(() => TabControl.SelectedItem as TabItem);
        }

        private ChromiumWebBrowser GetCurrentBrowser()
        {
            var tab = GetCurrentTab();
            // Null when there is no selected tab or its content is not a ChromiumWebBrowser.
            return tab == null ? null : Dispatcher.Invoke(() => tab.Content as ChromiumWebBrowser);
        }

        private void CloseTab(TabItem tabItem)
        {
            Dispatcher.Invoke(() =>
            {
                // The tab is removed before its browser is disposed; a failure while disposing is
                // only logged at debug level and not rethrown.
                var browser = tabItem.Content as ChromiumWebBrowser;
                TabControl.Items.Remove(tabItem);
                if (browser == null)
                    return;

                try
                {
                    browser.Dispose();
                }
                catch (Exception e)
                {
                    _log.Debug(e);
                }
            });
        }

        private void SetDefaultTabTitle()
        {
            // With zero or one tab nothing is relabelled; otherwise the first item must be a
            // CloseableTab for the cast to succeed.
            if (TabControl.Items.Count <= 1) return;

            //Set the title of the first tab (should be the "Illustration" tab)
            ((CloseableTab)TabControl.Items[0]).Title = "Illustration";
        }
    }
}
