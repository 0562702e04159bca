/*
 * Main browser window that hosts tabs through an ITabsProvider and reacts to ShortBus
 * notifications for busy state, messages, the cancel button, login, logout and the default page.
 * UI changes go through Dispatcher.Invoke, so the notifications can arrive on other threads. The
 * home page address is the local web server's base plus the UI culture's two-letter language. That
 * address is cached and rebuilt on a language change. NavigateSignIn checks the desktop token and
 * shows a SignInDialog when the token is missing or near its limit.
 */
using System;
using System.Windows;
using System.Windows.Input;
using CefSharp;
using VALVIVIO.IPA.Desktop.Constants;
using VALVIVIO.IPA.Desktop.Notifications;
using VALVIVIO.IPA.Desktop.Providers.Tabs;
using System.Configuration;
using CefSharp.Wpf;
using VALVIVIO.IPA.Desktop.Helpers;
using ShortBus;
using FendeVan.Desktop.CoreNew.Providers.WebServer;
using FendeVan.Desktop.CoreNew.Providers.Application;
using FendeVan.Desktop.CoreNew.Extensions;
using Ninject;
using Ninject.Parameters;
using System.Windows.Controls;
using FendeVan.Core.Tools.Interfaces;

namespace VALVIVIO.IPA.Desktop.Views
{
    
    public partial class DesktopApplicationWindow : Window, IDesktopApplicationWindow, INotificationHandler<DisplayBusyIndicatorNotification>,        
        INotificationHandler<DisplayMessageNotification>,        
        INotificationHandler<DisplayCancelButtonNotification>, INotificationHandler<LoginNotification>,
        INotificationHandler<LogoutNotification>, INotificationHandler<NavigateToDefaultPageNotification>                     
    {
        private readonly IWebServerProvider _webServerProvider;
        private readonly IApplicationProvider _applicationProvider;
        private readonly ITabsProvider _tabsProvider;
        private readonly IResourceTool _resourceTool;
        /// <summary>
        /// Null until the language changes or the home page is first needed.
        /// </summary>
        private string _localIndexPage;

        public DesktopApplicationWindow(IKernel kernel, IWebServerProvider webServerProvider, IApplicationProvider applicationProvider, 
            string tempFileDownloadPath, IResourceTool resourceTool)
        {
            _webServerProvider = webServerProvider;
            _applicationProvider = applicationProvider;
            InitializeComponent();
            // The argument name must match the tabs provider's constructor parameter for the
            // download path to reach it.
            _tabsProvider = kernel.TryGet<ITabsProvider>(new ConstructorArgument("tempFileDownloadPath", tempFileDownloadPath));
            // The dispatcher and tab control are handed over before any navigation, because the
            // provider drives them.
            _tabsProvider.Dispatcher = Dispatcher;
            _tabsProvider.TabControl = TabControl;
            CancelButton.Click += CancelButtonOnClick;
            TabControl.SelectionChanged += TabControlOnSelectionChanged;
            // A missing setting counts as "false"; only "true", in any letter case, hooks F12 to
            // the dev tools.
            var enableDevTools = ConfigurationManager.AppSettings["LocalWebServer:EnableDevTools"] ?? "false";
            if (enableDevTools.Equals("true", StringComparison.InvariantCultureIgnoreCase))
            {
                KeyDown += OnKeyDown;
            }
            _applicationProvider.OnLanguageChanged += ChangementLangue;
            _resourceTool = resourceTool;
        }

        private void ChangementLangue(object sender, LanguageChangedEventArgs e)
        {
            Title = Properties.Resources.application_nom;
            // Uses the UI thread's culture; for example, "fr" makes the home page the local base
            // address plus "/fr".
            var currentLanguage = System.Windows.Application.Current.Dispatcher.Thread.CurrentUICulture.TwoLetterISOLanguageName;
            _localIndexPage = _webServerProvider.GetLocalBaseAddress.GetAbsoluteUri($"/{currentLanguage}");
        }


        public void ShowWindow()
        {
            // The busy indicator is turned on before showing; a DisplayBusyIndicatorNotification
            // turns it off.
            SetBusyIndicator(true);
            Show();
        }

        public void HideWindow()
        {
            Hide();
        }

        public void CloseWindow()
        {
            Close();
        }

        public Window GetWindow()
        {
            return this;
        }

        /// <summary>
        /// When the token is not signed in, the dialog hides its OK button and any result other
        /// than true calls App.Shutdown(true). When only the soft limit is reached, OK stays
        /// visible and just a true result navigates to sign-in. Otherwise nothing happens.
        /// </summary>
        public void NavigateSignIn()
        {
            var desktoptoken = _applicationProvider.GetDesktopToken();
            // Decides whether the dialog offers its connect button.
            var internetIsAvailable = FendeVan.Desktop.CoreNew.Helpers.InternetHelper.Connected();

            if (!_applicationProvider.IsSignedIn(desktoptoken))
            {
                Hide();
                var vue = new SignInDialog(_resourceTool.GetString("jeton.hard"), _resourceTool.GetString("dialog.avertissement_titre"), _resourceTool, false, internetIsAvailable);
                vue.ShowDialog();
                if (!vue.DialogResult.HasValue || !vue.DialogResult.Value)
                {
                    App.Shutdown(true);
                }
                // togglesignin is one of the local request names in DesktopConstant.
                _tabsProvider.Navigate("http://togglesignin");
                Show();
            }
            else if (_applicationProvider.EstSoftLimitJetonAtteinte(desktoptoken))
            {
                Hide();
                // The "jeton.soft" text is formatted with the delay the provider returns until the
                // hard limit.
                var vue = new SignInDialog(string.Format(_resourceTool.GetString("jeton.soft"), _applicationProvider.DelaiHardLimitJeton(desktoptoken)),
                    _resourceTool.GetString("dialog.avertissement_titre"), _resourceTool, true, internetIsAvailable);
                vue.ShowDialog();
                if (vue.DialogResult.HasValue && vue.DialogResult.Value)
                {
                    _tabsProvider.Navigate("http://togglesignin");
                }
                Show();
            }
        }

        public void Dispose()
        {
            _tabsProvider.DisposeTabsProvider();
            CancelButton.Click -= CancelButtonOnClick;
            TabControl.SelectionChanged -= TabControlOnSelectionChanged;
        }

        public void AjusterTitreFenetre()
        {
            Title = Properties.Resources.application_nom;
        }

        private void TabControlOnSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            // With a single tab, selection changes leave the button alone; with more tabs, it
            // shows only while the current address is not local.
            if (TabControl.Items.Count > 1)
            {
                SetCancelButtonVisibility(!_tabsProvider.CurrentBrowserAddressContainsLocalAddress());
            }
        }

        private void CancelButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            App.Shutdown(true);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.F12) return;
            _tabsProvider.ShowDevToolsForCurrentTab();
        }

        /// <summary>
        /// Gestion des notifications
        /// </summary>
        
        public void Handle(LoginNotification notification)
        {
            SetBusyIndicator(true);
            SetCancelButtonVisibility(true);
            // An empty URL and empty name delete every cookie; Wait blocks until that finishes, so
            // the claims page loads without old session cookies.
            Cef.GetGlobalCookieManager().DeleteCookiesAsync(string.Empty, string.Empty).Wait();
            var claimsAddress = _webServerProvider.GetClaimsDesktopAddress(System.Windows.Application.Current.Dispatcher.Thread.CurrentUICulture.TwoLetterISOLanguageName);
            _tabsProvider.Navigate(claimsAddress, notification.CreateTab);
        }

        public void Handle(LogoutNotification notification)
        {
            SetBusyIndicator(true);
            // Tokens go first, then the tabs and cookies, and only then does the window navigate
            // home.
            _applicationProvider.DeleteDesktopTokens();
            _tabsProvider.CloseAllTabs(true);
            Cef.GetGlobalCookieManager().DeleteCookiesAsync(string.Empty, string.Empty).Wait();
            NavigateToHomePage();
        }

        public void Handle(DisplayBusyIndicatorNotification notification)
        {
            SetBusyIndicator(notification.Show);
        }     

        public void Handle(DisplayMessageNotification notification)
        {
            Dispatcher.Invoke(() =>
            {
                // A null or blank title becomes an empty string.
                MessageBox.Show(this, notification.Message, !string.IsNullOrWhiteSpace(notification.Title) ? notification.Title : string.Empty, notification.Bouton, notification.Image);
                // Runs after the message box returns, because MessageBox.Show blocks.
                if (notification.CloseAppAfter) Close();
            });
        }

        public void Handle(DisplayCancelButtonNotification notification)
        {
            SetCancelButtonVisibility(notification.Show);
        }

        public void Handle(NavigateToDefaultPageNotification notification)
        {
            if (notification.CloseAllTabsExceptFirst)
            {
                _tabsProvider.CloseAllTabs(true);
            }

            NavigateToHomePage();
        }

        private void SetBusyIndicator(bool isBusy)
        {
            // Invoke is synchronous, so the indicator has changed by the time this method returns.
            Dispatcher.Invoke(() => BusyIndicator.IsBusy = isBusy);
        }

        private void SetCancelButtonVisibility(bool show)
        {
            if (show)
            {
                Dispatcher.Invoke(() => { CancelButton.Visibility = Visibility.Visible; });
            }
            else
            {
                // Hidden keeps the button's layout space, unlike Collapsed.
                Dispatcher.Invoke(() => { CancelButton.Visibility = Visibility.Hidden; });
            }
        }

        private void NavigateToHomePage()
        {
            // Built here when no language change has filled the cache yet.
            if (string.IsNullOrWhiteSpace(_localIndexPage))
            {
                var currentLanguage = System.Windows.Application.Current.Dispatcher.Thread.CurrentUICulture.TwoLetterISOLanguageName;
                _localIndexPage = _webServerProvider.GetLocalBaseAddress.GetAbsoluteUri($"/{currentLanguage}");
            }
            _tabsProvider.Navigate(_localIndexPage);
        }
    }
}
