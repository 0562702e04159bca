/*
 * Drives desktop start-up and shutdown. The constructor sets the process culture and resolves the
 * main window. InitApp shows a splash screen and swaps in staged Updater and Notifications folders
 * found under the registry install path. It then runs the XML check, CEF setup, AutoMapper
 * configuration and component initialization in parallel before going to the default page.
 * StartApp has to follow InitApp, because it closes the splash screen and acts on the update-check
 * result. Update-service window events come back through the mediator handler, which re-checks the
 * limits or installs an update, and the exit and error paths dispose components and end the
 * process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using AutoMapper;
using CefSharp;
using CefSharp.Wpf;
using Common.Logging;
using VALVIVIO.IPA.Desktop.Providers;
using VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler;
using VALVIVIO.IPA.Desktop.Providers.LocalWebBrowser.Handler.Helpers;
using VALVIVIO.IPA.Desktop.Views;
using FendeVan.Clients.Quanedor.Core.Infrastructure.AutoMapper;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Tools;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Desktop.CoreNew;
using FendeVan.Desktop.CoreNew.Helpers;
using FendeVan.Desktop.CoreNew.Providers.Application;
using FendeVan.Desktop.CoreNew.Providers.Settings;
using FendeVan.Desktop.CoreNew.Tools;
using Microsoft.Win32;
using Ninject;
using Ninject.Parameters;
using ShortBus;
using WPFLocalizeExtension.Engine;
using UpdateInformationEnum = FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums.UpdateInformationEnum;



namespace VALVIVIO.IPA.Desktop.Helpers
{
    public partial class AppHelper : IAppHelper, INotificationHandler<Notifications.UpdateServiceWindowNotification>
    {
        #region Constantes
        /// <summary>
        /// Compared against the first two letters of the chosen culture name in SetAppCulture; any
        /// other language falls back to en-CA.
        /// </summary>
        private static readonly IEnumerable<string> LanguesSupportees = new List<string>
        {
            "fr", "en"
        };

        /// <summary>
        /// Resolved once, at type load, from the executing assembly's folder; an assembly in C:\App
        /// gives C:\App\web\App_Data\PolicyProducts.
        /// </summary>
        private static readonly string _repertoireXML201 = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "web", "App_Data", "PolicyProducts");

        private static readonly ILog _log = LogManager.GetLogger<AppHelper>();
        #endregion

        #region Fields
        private readonly ICommandLineProvider _commandLineProvider;
        private readonly IKnownFoldersHelper _knownFoldersHelper;
        private readonly IOutilValidationSignature _outilValidationSignature;
        private readonly ISettingsProvider _settingsProvider;
        private readonly IComponentHelper _componentHelper;
        private readonly IDesktopApplicationWindow _desktopApplicationWindow;
        private readonly IApplicationProvider _applicationProvider;
        private readonly IUpdateHelper _updateHelper;
        private readonly IConceptUpdateHelper _conceptUpdateHelper;
        private readonly INotificationHelper _notificationHelper;
        /// <summary>
        /// Handed to CefSettings.BrowserSubprocessPath in ConfigureBrowser.
        /// </summary>
        private const string CefSharpBrowserSubprocessName = "CefSharp.BrowserSubprocess.exe";
        private readonly string _tempFileDownloadPath;
        /// <summary>
        /// Static and shared by ShowSplashScreen and HideSplashScreen; it stays null until
        /// ShowSplashScreen runs, so hiding first would throw.
        /// </summary>
        private static SplashScreen _splashScreen;
        private readonly IKernel _kernel;
        private readonly IResourceTool _resourceTool;
        #endregion

        #region Constructeur
        public AppHelper(IComponentHelper componentHelper,
                        IKernel kernel,
                        IUpdateHelper updateHelper,
                        INotificationHelper notificationHelper,
                        IResourceTool resourceTool,
                        ISettingsProvider settingsProvider,
                        IApplicationProvider applicationProvider,
                        IOutilValidationSignature outilValidationSignature,
                        IKnownFoldersHelper knownFoldersHelper,
                        ICommandLineProvider commandLineProvider,
                        IConceptUpdateHelper conceptUpdateHelper)
        {
            _componentHelper = componentHelper;
            _kernel = kernel;
            _updateHelper = updateHelper;
            _notificationHelper = notificationHelper;
            _resourceTool = resourceTool;
            _applicationProvider = applicationProvider;
            _commandLineProvider = commandLineProvider;
            _conceptUpdateHelper = conceptUpdateHelper;
            _settingsProvider = settingsProvider;
            // Has to stay after the _commandLineProvider and _settingsProvider assignments,
            // because SetAppCulture reads both and would otherwise hit null fields.
            SetAppCulture();
            _outilValidationSignature = outilValidationSignature;
            _knownFoldersHelper = knownFoldersHelper;
            _tempFileDownloadPath = _knownFoldersHelper.GetPath(KnownFolder.Downloads);
            // Ninject matches the ConstructorArgument by parameter name, so the bound window's
            // constructor must declare a parameter named tempFileDownloadPath; the path is
            // resolved first for that reason.
            _desktopApplicationWindow = kernel.Get<IDesktopApplicationWindow>(new ConstructorArgument("tempFileDownloadPath", _tempFileDownloadPath));
        }
        #endregion

        #region Lancement Application
        public void InitApp(string[] args)
        {
            ShowSplashScreen();
            // mise à jour à une version plus récente de updater + notification
            string repertoireIllustration = ObtenirPathInstallation();
            MiseAJourUpdater(repertoireIllustration);
            MiseAJourNotification(repertoireIllustration);

            // Blocks the calling thread until all four tasks finish. ConfigureBrowser catches its
            // own errors, but an exception from any other task comes out here as an
            // AggregateException once every task has ended.
            Task.WaitAll(Task.Run(() => VerifierXML201()),
                        Task.Run(() => ConfigureBrowser()),
                        Task.Run(() =>
                            {                                             
                                FendeVan.Core.Infrastructure.AutoMapper.AutoMapperConfiguration.Configure();
                                IPAModelsMapper.Configure();
                                // AutoMapper 8 seals the configuration in Mapper.Initialize, which IPAModelsMapper.Configure calls.
                            }),
                        Task.Run(() => _componentHelper.InitializeComponents()));

            // Uses the default closeAllTabsExceptFirst = true.
            _notificationHelper.GoToDefaultPage();

            if (!Directory.Exists(_tempFileDownloadPath))
            {
                Directory.CreateDirectory(_tempFileDownloadPath);
            }

            // If no window was resolved, the download folder still exists but no main window is
            // assigned.
            if (_desktopApplicationWindow == null)
                return;

            _desktopApplicationWindow.AjusterTitreFenetre();
            // Assigned here so the MessageBox.Show calls in GererMiseAJour have an owner window.
            Application.Current.MainWindow = _desktopApplicationWindow.GetWindow();
        }

        /// <summary>
        /// Replaces the Updater folder with a staged UpdaterNouveau folder by deleting the old
        /// folder and then moving the new one. Exceptions are only logged, so start-up goes on even
        /// if the swap stops partway.
        /// </summary>
        private void MiseAJourUpdater(string repertoireIllustration)
        {
            string repertoireUpdaterMiseAJour = Path.Combine(repertoireIllustration, "UpdaterNouveau");
            try
            {
                if (Directory.Exists(repertoireUpdaterMiseAJour))
                {
                    string repertoireUpdater = Path.Combine(repertoireIllustration, "Updater");
                    if (Directory.Exists(repertoireUpdater))
                    {
                        Directory.Delete(repertoireUpdater, true);
                    }

                    // Both folders share a parent, so the move acts as a rename. The staged folder
                    // is gone afterwards, so the swap happens once for each staged update.
                    Directory.Move(repertoireUpdaterMiseAJour, repertoireUpdater);
                }
            }
            catch (Exception ex)
            {
                _log.Error("Probleme lors de la mise à jour de l'updater", ex);
            }
        }

        /// <summary>
        /// Same delete-and-move swap as MiseAJourUpdater, with two extra steps: running instances
        /// of the notifications executable are killed first, because Windows keeps a running
        /// executable's files locked, and the new executable is started afterwards.
        /// </summary>
        private void MiseAJourNotification(string repertoireIllustration)
        {
            string repertoireNotificationMiseAJour = Path.Combine(repertoireIllustration, "NotificationsNouveau");
            try
            {
                if (Directory.Exists(repertoireNotificationMiseAJour))
                {
                    string cheminNotification = Path.Combine(repertoireIllustration, "Notifications\\VALVIVIO.IPA.Application.Notifications.exe");

                    // GetProcessesByName expects the name without extension, here
                    // VALVIVIO.IPA.Application.Notifications.
                    Process[] notifications = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(cheminNotification));
                    if (notifications.Any())
                    {
                        _log.DebugFormat("On ferme l'exécutable {0}...", cheminNotification);
                    }

                    foreach (Process process in notifications)
                    {
                        process.Kill();
                    }

                    string repertoireNotification = Path.Combine(repertoireIllustration, "Notifications");
                    if (Directory.Exists(repertoireNotification))
                    {
                        Directory.Delete(repertoireNotification, true);
                    }

                    Directory.Move(repertoireNotificationMiseAJour, repertoireNotification);
                    _log.DebugFormat("Starting executable {0}...", repertoireNotification);

                    var startInfo = new ProcessStartInfo
                    {
                        FileName = cheminNotification,
                        WorkingDirectory = Path.GetDirectoryName(cheminNotification)
                    };
                    // The runas verb asks Windows to start the process elevated, which may show a
                    // UAC prompt. It only applies through shell execution, the .NET Framework
                    // default for ProcessStartInfo.
                    startInfo.Verb = "runas";

                    Process.Start(startInfo);

                    _log.DebugFormat("Executable {0} started", repertoireNotification);
                   
                }
            }
            catch (Exception ex)
            {
                _log.Error("Probleme lors de la mise à jour de la notification", ex);
            }
        }

        public void StartApp()
        {
            GererMiseAJour();
            // Not awaited: notifications start on a pool thread after the update handling, and
            // exceptions thrown there never reach this caller.
            Task.Run(() => _applicationProvider.InitialiserNotifications());
        }

        /// <summary>
        /// CheckUpdate runs while the splash screen is still up; the splash is closed before any
        /// dialog or window appears. An enum value that matches no case shows nothing at all.
        /// </summary>
        private void GererMiseAJour()
        {
            var updateInfo = _updateHelper.CheckUpdate();
            HideSplashScreen();

            switch (updateInfo)
            {
                // Both the hard limit and a mandatory update that cannot be had offline end the app
                // with the process-kill-only shutdown.
                case UpdateInformationEnum.HardLimitReached:
                    MessageBox.Show(Application.Current.MainWindow, Properties.Resources.miseajour_hard, Properties.Resources.message_erreur, MessageBoxButton.OK, MessageBoxImage.Hand);
                    App.Shutdown(true);
                    break;

                // NoUpdateAvailable and SoftLimitReached take the same path: show the window, go
                // to sign-in, and start the concept update in the background.
                case UpdateInformationEnum.NoUpdateAvailable:
                    _desktopApplicationWindow.ShowWindow();
                    _desktopApplicationWindow.NavigateSignIn();
                    MettreAJourConcept();
                    break;

                case UpdateInformationEnum.SoftLimitReached:
                    _desktopApplicationWindow.ShowWindow();
                    _desktopApplicationWindow.NavigateSignIn();
                    MettreAJourConcept();
                    break;

                // Records PossedeMiseAJourObligatoire = "1" and opens only the update-service
                // window. The main window is not shown here; Handle decides what happens once the
                // user acts in that window.
                case UpdateInformationEnum.UpdateMandatoryAvailable:
                    string nomApplication = _resourceTool.GetString("application.nom");
                    string messageMiseAJour = string.Format(_resourceTool.GetString("Miseajour.synchro"), nomApplication);
                    MessageBox.Show(Application.Current.MainWindow, messageMiseAJour, Properties.Resources.dialog_avertissement_titre, MessageBoxButton.OK, MessageBoxImage.Warning);
                    RegistryTool.Write("PossedeMiseAJourObligatoire", "1");
                    _notificationHelper.ShowUpdateServiceWindow();
                    break;

                // The main window is not shown in this branch; Handle's Minimize case shows it.
                case UpdateInformationEnum.UpdateAvailable:
                    _notificationHelper.ShowUpdateServiceWindow();
                    MettreAJourConcept();
                    break;

                case UpdateInformationEnum.UpdateMandatoryOffline:
                    string nomApplication1 = _resourceTool.GetString("application.nom");
                    string messageMiseAJour1 = string.Format(_resourceTool.GetString("miseajour.message"), nomApplication1);
                    string titre = _resourceTool.GetValue("message.erreur");
                    MessageBox.Show(Application.Current.MainWindow, messageMiseAJour1, titre, MessageBoxButton.OK, MessageBoxImage.Hand);
                    App.Shutdown(true);
                    break;
            }
        }

        /// <summary>
        /// Disposes components, then optionally asks WPF to shut down. The process is killed in
        /// both cases, right after the WPF request when one is made.
        /// </summary>
        public void Shutdown(bool parKillProcessSeulement)
        {
            _componentHelper.DisposeComponents();
            if (!parKillProcessSeulement)
            {
                Application.Current.Shutdown();
            }
            Process.GetCurrentProcess().Kill();
        }

        public void OnAppExit(ExitEventArgs e)
        {
            _componentHelper.DisposeComponents();
            // ToList finishes resolving every IView from the kernel before any Dispose runs.
            List<IView> viewsInstances = _kernel.GetAll<IView>().ToList();
            foreach (IView view in viewsInstances)
            {
                view.Dispose();
            }
            _log.InfoFormat("Application exited with code: {0}", e.ApplicationExitCode);
            App.Shutdown(true);
        }

        /// <summary>
        /// Logs the exception with its sender and shows a generic technical-error box. It then sets
        /// Handled so the dispatcher does not treat the exception as unhandled, and ends the
        /// process.
        /// </summary>
        public void OnAppError(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            _log.Error(string.Format("Unhandled Exception - Sender: {0}", sender), e.Exception);
            MessageBox.Show(
                Properties.Resources.message_erreur_technique,
                Properties.Resources.message_erreur,
                MessageBoxButton.OK,
                MessageBoxImage.Hand);
            Process.GetCurrentProcess().CloseMainWindow();
            e.Handled = true;
            App.Shutdown(true);
        }

        /// <summary>
        /// Runs ScriptMigration\InstallationPreRequis.ps1 if it exists, passing the SqlLocalDB.MSI
        /// path, and logs each non-terminating error record. The script and the PreRequis folder
        /// are deleted even when errors were logged, so the script runs once. A terminating error
        /// thrown by Invoke skips the deletes and leaves the script in place.
        /// </summary>
        private void MettreAJourPreRequis(string repertoireIllustration)
        {
            if (File.Exists(Path.Combine(repertoireIllustration, "ScriptMigration\\InstallationPreRequis.ps1")))
            {
                string path = Path.Combine(repertoireIllustration, "ScriptMigration\\InstallationPreRequis.ps1");
                string scriptContent = File.ReadAllText(path);
                using (PowerShell powershell = PowerShell.Create())
                {
                    powershell.AddScript(scriptContent);
                    // AddParameter binds to the script just added, as its param1.
                    powershell.AddParameter("param1", Path.Combine(repertoireIllustration, "ScriptMigration\\PreRequis\\SqlLocalDB.MSI"));
                    powershell.Invoke();

                    if (powershell.Streams.Error.Any())
                    {
                        foreach (var err in powershell.Streams.Error)
                        {
                            _log.Error("Erreur lors de l'installation de prérequis", err.Exception);
                        }
                    }
                }

                File.Delete(path);
                Directory.Delete(Path.Combine(repertoireIllustration, "ScriptMigration\\PreRequis"), true);
            }
        }

        /// <summary>
        /// Tries SOFTWARE\Wow6432Node\Quanedor\Illustration in the 64-bit view first, then
        /// SOFTWARE\Quanedor\Illustration in the 32-bit view, and returns an empty string if
        /// neither exists. On 64-bit Windows both lookups reach the same redirected key. On 32-bit
        /// Windows the 64-bit view falls back to the 32-bit one, where Wow6432Node is absent, so
        /// only the second lookup can succeed there.
        /// </summary>
        public string ObtenirPathInstallation()
        {
            string valeurRegistrePathModeLocal = string.Empty;

            valeurRegistrePathModeLocal = ObtenirValeurRegistrePathModeLocal(valeurRegistrePathModeLocal, RegistryView.Registry64, "SOFTWARE\\Wow6432Node\\Quanedor\\Illustration");

            if (string.IsNullOrEmpty(valeurRegistrePathModeLocal))
            {
                valeurRegistrePathModeLocal = ObtenirValeurRegistrePathModeLocal(valeurRegistrePathModeLocal, RegistryView.Registry32, "SOFTWARE\\Quanedor\\Illustration");
            }

            return valeurRegistrePathModeLocal;
        }

        /// <summary>
        /// Returns the incoming value unchanged when the subkey is missing. When the key is present
        /// it must hold an InstallPath value, because GetValue returns null otherwise and ToString
        /// throws.
        /// </summary>
        private string ObtenirValeurRegistrePathModeLocal(string valeurRegistrePathModeLocal, RegistryView typeRegistre, string registreRouteCleInstallationIllustration)
        {
            RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, typeRegistre);
            key = key.OpenSubKey(registreRouteCleInstallationIllustration);
            if (key != null)
            {
                valeurRegistrePathModeLocal = key.GetValue("InstallPath").ToString();
            }

            return valeurRegistrePathModeLocal;
        }

        /// <summary>
        /// The BackgroundWorker runs the concept update on a pool thread. No RunWorkerCompleted
        /// handler is attached, so an exception from DoWork is caught by the worker and goes
        /// unobserved.
        /// </summary>
        private void MettreAJourConcept()
        {
            var bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_MiseAJourConcept);
            bgWorker.RunWorkerAsync();
        }

        private void bgWorker_MiseAJourConcept(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; ShowMessageBox only publishes a
            // DisplayMessageNotification through the mediator from that thread.
            var miseAJourConceptFaite = _conceptUpdateHelper.ObtenirMiseAJourStrategiesVentes();
            if (miseAJourConceptFaite)
                _notificationHelper.ShowMessageBox(Properties.Resources.miseajourconcept_message, Properties.Resources.miseajourconcept_titre, false, true, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Runs on a pool thread during InitApp; any failure in building settings or in
        /// Cef.Initialize is logged and swallowed.
        /// </summary>
        private void ConfigureBrowser()
        {
            try
            {
                var cefSettings = new CefSharp.CefSettings { BrowserSubprocessPath = CefSharpBrowserSubprocessName };
                // A missing key counts as "true", so proxies are bypassed by default. Only a value
                // other than "true" (compared case-insensitively), such as "false", keeps the
                // system proxy.
                bool ignoreProxySettings = (ConfigurationManager.AppSettings["cef:IgnoreProxySettings"] ?? "true").Equals("true", StringComparison.InvariantCultureIgnoreCase);
                if (ignoreProxySettings)
                {
                    cefSettings.CefCommandLineArgs.Add("no-proxy-server", "");
                }
                // Every page sees this fixed user-agent string, not the one CEF would report on
                // its own.
                cefSettings.UserAgent = "Mozilla/5.0 (Windows NT 6.2; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.57 Safari/537.36";

                _log.Debug("Initializing CEF...");
                Cef.Initialize(cefSettings);
            }
            catch (Exception ex)
            {
                _log.Error("Error configuring cef browser", ex);
            }
        }

        /// <summary>
        /// Priority is command line, then saved settings, then the OS culture. For example, fr-CA
        /// passes the "fr" check and is kept, while de-DE fails the "de" check and becomes en-CA. A
        /// name shorter than two characters, such as the invariant culture's empty name, makes
        /// Substring throw.
        /// </summary>
        private void SetAppCulture()
        {
            var cultureName = _commandLineProvider.NomCulture ?? _settingsProvider.NomCulture ?? CultureInfo.CurrentCulture.Name;

            if (!LanguesSupportees.Contains(cultureName.Substring(0, 2).ToLowerInvariant()))
                cultureName = "en-CA";

            var cultureInfo = CultureInfo.CreateSpecificCulture(cultureName);
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            // Also setting the process-wide defaults makes the Task.Run threads in InitApp and any
            // later threads use this culture.
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
            // Pushes the culture to WPFLocalizeExtension so localized XAML bindings follow it.
            LocalizeDictionary.Instance.Culture = cultureInfo;
            _log.InfoFormat("Culture set to {0}", Thread.CurrentThread.CurrentCulture.Name);
        }

        private void ShowSplashScreen()
        {
            // Reads the UI culture that the constructor already set: fr-CA selects the French
            // image, and every other language selects the English one.
            string culture = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.Equals("fr", StringComparison.InvariantCultureIgnoreCase) ? "Content/Images/splashscreen_fr.png" : "Content/Images/splashscreen_en.png";
            _splashScreen = new SplashScreen(culture);
            _splashScreen.Show(true);
        }

        private void HideSplashScreen()
        {
            // TimeSpan.Zero closes the splash screen at once, with no fade.
            _splashScreen.Close(TimeSpan.Zero);
        }
        #endregion

        /// <summary>
        /// Reacts to actions published from the update-service window, for example through
        /// NotificationHelper.StartNotification.
        /// </summary>
        public void Handle(Notifications.UpdateServiceWindowNotification notification)
        {
            switch (notification.Action)
            {
                // Closing the window only re-checks the limits; the main window is not shown.
                case UpdateServiceActionEnum.Closed:
                    VerifierLimites();
                    break;
                // Warns the user, starts the update, then ends the application.
                case UpdateServiceActionEnum.Update:
                    MessageBox.Show(Properties.Resources.installation_message, Properties.Resources.dialog_avertissement_titre, MessageBoxButton.OK, MessageBoxImage.Warning);
                    _updateHelper.Update();
                    App.Shutdown(true);
                    break;
                case UpdateServiceActionEnum.Minimize:
                    // Pending mandatory updates end the application before the limit check and the
                    // window display.
                    if (_updateHelper.HasAvailableMandatoryUpdates())
                    {
                        App.Shutdown(true);
                    }
                    VerifierLimites();
                    _desktopApplicationWindow.ShowWindow();
                    _desktopApplicationWindow.NavigateSignIn();
                    break;
            }
        }

        /// <summary>
        /// The hard limit is checked first; the soft-limit warning appears only when the hard limit
        /// has not been reached.
        /// </summary>
        public void VerifierLimites()
        {
            if (_updateHelper.IsHardLimitReached())
            {
                MessageBox.Show(Properties.Resources.jeton_hard, Properties.Resources.message_erreur, MessageBoxButton.OK, MessageBoxImage.Hand);
                App.Shutdown(true);
            }
            else if (_updateHelper.IsSoftLimitReached())
            {
                // The number of days left is passed as format argument 0 to the jeton_soft
                // resource.
                int numberOfDaysLeft = _updateHelper.GetDaysLeftBeforeHardLimit();

                MessageBox.Show(string.Format(Properties.Resources.jeton_soft, numberOfDaysLeft), Properties.Resources.dialog_avertissement_titre, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        public bool FichierNonAdminExiste()
        {
            bool existeFichierNonAdmin;

            try
            {
                var baseDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
                var path = new Uri(Path.Combine(baseDir, "UpdateNonAdmin.txt")).LocalPath;
                existeFichierNonAdmin = File.Exists(path);
                _log.Info("Verification de " + path + " : " + existeFichierNonAdmin);
            }
            catch (Exception ex)
            {
                _log.Warn("FichierNonAdminExiste exception :" + ex);
                existeFichierNonAdmin = false;
            }

            return existeFichierNonAdmin;
        }
    }
}
