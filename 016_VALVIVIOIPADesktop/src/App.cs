/*
 * Configures log4net, builds a Ninject kernel and hands the application lifecycle to the
 * IAppHelper that the kernel resolves. The logger is set up first, then the kernel, and only then
 * is the helper requested. If no helper resolves, startup returns before base.OnStartup and
 * nothing else is wired. Otherwise the helper receives dispatcher exceptions, the command-line
 * arguments and the start call, and later the exit and shutdown requests.
 */
using System;
using System.Windows;
using Ninject;
using Ninject.Modules;
using VALVIVIO.IPA.Desktop.Helpers;
using VALVIVIO.IPA.Desktop.Ninject;
using VALVIVIO.IPA.UpdateConcept.Injection;
using log4net;
using log4net.Util;
using log4net.Config;
using System.IO; 

namespace VALVIVIO.IPA.Desktop
{
    using FendeVan.Desktop.CoreNew.Infrastructure.Ninject;
    using ShortBus;

    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Kept for the application's lifetime; it is also published as the static kernel and backs
        /// the dependency resolver.
        /// </summary>
        private IKernel _kernel;      
        private IAppHelper _appHelper;
        private ILog _log;

        protected override void OnStartup(StartupEventArgs e)
        {
            ConfigureLogger();
            LoadNinject(e);
            _appHelper = _kernel.TryGet<IAppHelper>();
            // A null here also leaves OnExit without work, which is why that method checks for
            // null.
            if (_appHelper == null) return;

            base.OnStartup(e);

            // Subscribed before InitApp so exceptions raised during initialisation already reach
            // the helper.
            Dispatcher.UnhandledException += _appHelper.OnAppError;
            _appHelper.InitApp(e.Args);
            _appHelper.StartApp();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (_appHelper != null)
            {
                _appHelper.OnAppExit(e);
            }

            base.OnExit(e);
        }

        private void ConfigureLogger()
        {
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Set before XmlConfigurator.Configure so the configuration read next can use the
            // AppData property in its patterns.
            GlobalContext.Properties["AppData"] = appData;

            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(appData);
            XmlConfigurator.Configure();
            _log = LogManager.GetLogger(typeof(App));
        }

        private void LoadNinject(StartupEventArgs e)
        {
            _kernel = new StandardKernel();
            // Bound as a constant so any service resolved from this kernel can take the startup
            // arguments.
            _kernel.Bind<StartupEventArgs>().ToConstant(e);
            _kernel.Load(typeof(VALVIVIO.IPA.Desktop.Ninject.CoreModule).Assembly);
            _kernel.Load(typeof(VALVIVIO.IPA.UpdateConcept.Injection.NinjectModule).Assembly);
            _kernel.Load(typeof(FendeVan.Desktop.CoreNew.Infrastructure.Ninject.CoreModule).Assembly);
            // The core's [Bind] attribute bindings, under the modules' own.
            VALVIVIO.IPA.Desktop.Ninject.CoreModule.LoadAttributeBindings(_kernel);
            // Resolved only after all three assemblies and the attribute bindings are loaded, so
            // the resolver sees every binding.
            DependencyResolver.SetResolver(_kernel.Get<IDependencyResolver>());
            // The core's contexts take their services from the static kernel when they save (the
            // migrations' seeds among them), as the site sets it.
            FendeVan.Shared.Infrastructure.Ninject.FendeVanStaticKernel.Kernel = _kernel;

        }

        public static void Shutdown(bool parKillProcessSeulement)
        {
            var app = Current as App;           
            // The flag is passed through to the helper unchanged.
            app._appHelper.Shutdown(parKillProcessSeulement);
        }
    }
}
