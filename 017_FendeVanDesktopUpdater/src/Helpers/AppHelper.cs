/*
 * Boots the updater UI from the command line. InitApp parses -a/--appTag, -d/--debug, -c/--culture
 * and -u/--URL and sets the thread culture. It then builds either the debug window or the progress
 * window, each with its own view model, and registers it as the application's main window.
 * StartApp then shows that window, so InitApp must run first or StartApp hits a null window. Any
 * parse error resets all four values to their defaults instead of keeping the partial result.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using Common.Logging;
using Fclp;
using FendeVan.Desktop.Updater.ViewModels;
using FendeVan.Desktop.Updater.Views;

namespace FendeVan.Desktop.Updater.Helpers
{
    public class AppHelper
    {
        private readonly ILog _log = LogManager.GetLogger<AppHelper>();

        /// <summary>
        /// Set only by the two Init...Window methods; it stays null if argument processing throws
        /// before either one runs.
        /// </summary>
        private Window _mainWindow;

        public void InitApp(string[] args)
        {
            ProcessCommandLineArgs(args);
            // If no window was built, Application.MainWindow is left as it was.
            if (_mainWindow == null) return;
            Application.Current.MainWindow = _mainWindow;
        }

        public void StartApp()
        {
            _mainWindow.Show();
        }

        private void ProcessCommandLineArgs(string[] args)
        {
            var parser = new FluentCommandLineParser<ApplicationArguments>();
            _log.InfoFormat("Argument reçu : {0}", String.Join(" ", args));

            parser.Setup(arg => arg.ApplicationTag)
                .As('a', "appTag")
                .SetDefault("IPA");

            // This is a bool flag with no default, so it is false unless -d is passed.
            parser.Setup(arg => arg.DebugMode)
                .As('d', "debug");

            parser.Setup(arg => arg.Culture)
                .As('c', "culture")
                .SetDefault(CultureInfo.CurrentCulture.ToString());

            parser.Setup(arg => arg.URL)
                .As('u', "URL")
                .SetDefault("https://updates.example");

            ICommandLineParserResult result = parser.Parse(args);

            // On any error, all four options are overwritten with the same defaults used in the
            // setup, discarding values that did parse.
            if (result.HasErrors)
            {
                _log.Info("Il y eu des erreurs, on fallback en défaut");
                _log.InfoFormat("Les erreurs sont : {0}, on fallback sur la production", result.Errors);
                parser.Object.Culture = CultureInfo.CurrentCulture.ToString();
                parser.Object.DebugMode = false;
                parser.Object.ApplicationTag = "IPA";
                parser.Object.URL = "https://updates.example";

            }
            // A neutral name such as "fr" becomes a specific culture, and an unknown name throws
            // CultureNotFoundException. The culture is applied to both formatting and UI resources
            // before either window is created.
            CultureInfo culture = CultureInfo.CreateSpecificCulture(parser.Object.Culture);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            if (parser.Object.DebugMode)
                InitDebugWindow(parser.Object.ApplicationTag, new Uri(parser.Object.URL));
            else
                InitUpdateInstallationWindow(parser.Object.ApplicationTag, new Uri(parser.Object.URL));
            _log.InfoFormat("URL :{0}\nCulture : {1}\nDebug :{2}\nApplicationTag:{3}", parser.Object.URL.ToString(),
                parser.Object.Culture.ToString(), parser.Object.DebugMode.ToString(), parser.Object.ApplicationTag.ToString());
        }

        private void InitUpdateInstallationWindow(string applicationTag, Uri urlSiteUpdate)
        {
            var viewModel = new ProgressUpdateViewModel(applicationTag, urlSiteUpdate);
            _mainWindow = new ProgressUpdateWindow(viewModel);
        }

        private void InitDebugWindow(string applicationTag, Uri UrlSiteUpdate)
        {
            var viewModel = new DebugViewModel(applicationTag, UrlSiteUpdate);
            _mainWindow = new DebugWindow(viewModel);
        }

        /// <summary>
        /// Target object the parser fills; its properties are the ones bound by the Setup calls
        /// above.
        /// </summary>
        public class ApplicationArguments
        {
            public string ApplicationTag { get; set; }
            public bool DebugMode { get; set; }
            public string Culture { get; set; }
            public string URL { get; set; }
        }
    }
}
