/*
 * Starts the updater process: log4net is set up first, then startup waits until any running
 * process with the hard-coded desktop name has exited, and only then is the WPF base startup run
 * and control handed to AppHelper with the command-line arguments.
 */
using System;
using System.Windows;
using System.IO;
using System.Linq;
using System.Runtime;
using log4net.Config;
using FendeVan.Desktop.Updater.Helpers;
using log4net;

namespace FendeVan.Desktop.Updater
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private ILog _log = null;

        protected override void OnStartup(StartupEventArgs e)
        {
            ConfigureLogger();

            // GetProcessesByName matches on process name without extension, and only the first
            // match is waited on below.
            var processes = System.Diagnostics.Process.GetProcessesByName("VALVIVIO.IPA.Desktop");

            if (processes.Any())
            {
                var updaterProcess = processes.FirstOrDefault();

                if (updaterProcess == null)
                    return;

                // This blocks startup with no timeout until that process exits, so the updater
                // window cannot appear before then.
                updaterProcess.WaitForExit();
                StartUpdaterApp(e);
            }
            else
                StartUpdaterApp(e);
        }


        private void ConfigureLogger()
        {
            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The AppData property is published before XmlConfigurator reads the application
            // configuration, so appender settings there can refer to it.
            log4net.GlobalContext.Properties["AppData"] = appDataPath;
            Directory.CreateDirectory(appDataPath);
            XmlConfigurator.Configure();
            _log = LogManager.GetLogger("LogFileAppender");
        }

        private void StartUpdaterApp(StartupEventArgs e)
        {
            AppHelper appHelper = new AppHelper();
            // The base startup runs only here, after any wait in OnStartup has finished.
            base.OnStartup(e);

            appHelper.InitApp(e.Args);
            appHelper.StartApp();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
        }
    }
}
