/*
 * Starts the application's local services and shuts them down. InitializeComponents runs two
 * background tasks at once and completes only when both finish: one brings up both databases and
 * then calls Nettoyer on the concierge concept, and the other starts the web server. The web
 * server task stays pending until the provider raises its ready callback. That callback also fires
 * a warm-up request against the local site without waiting for it. DisposeComponents only stops
 * the web server; the databases are left running.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Common.Logging;
using VALVIVIO.IPA.Desktop.CoreNew.Providers.Databases;
using FendeVan.Desktop.CoreNew.BusinessWorkflow;
using FendeVan.Desktop.CoreNew.Extensions;
using FendeVan.Desktop.CoreNew.Providers.Application;
using FendeVan.Desktop.CoreNew.Providers.Databases;
using FendeVan.Desktop.CoreNew.Providers.WebServer;
using FendeVan.Engine.Library.Interface;

namespace VALVIVIO.IPA.Desktop.Helpers
{
    public class ComponentHelper : IComponentHelper
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod()
            .DeclaringType);

        private readonly IConciergeConcept _conciergeConcept;

        private readonly IApplicationProvider _applicationProvider;
        private readonly IWebServerProvider _webServerProvider;
        private readonly IDatabaseProvider _dbProvider;
        private readonly IDatabaseProvider _ipaDbProvider;
        private readonly IIllustrationServer _illustrationServer;
        private readonly INotificationHelper _notificationHelper;

        public ComponentHelper(IApplicationProvider applicationProvider,
            IWebServerProvider webServerProvider,
            IDatabaseProvider dbProvider,
            IIllustrationServer illustrationServer,
            INotificationHelper notificationHelper,
            IConciergeConcept conciergeConcept)
        {
            _applicationProvider = applicationProvider;
            _webServerProvider = webServerProvider;
            _dbProvider = dbProvider;
            // Unlike the other dependencies, this provider is created here rather than injected,
            // so each ComponentHelper owns its own instance.
            _ipaDbProvider = new IPASqlLocalDbProvider();
            _illustrationServer = illustrationServer;
            _notificationHelper = notificationHelper;
            _conciergeConcept = conciergeConcept;
        }

        public Task InitializeComponents()
        {
            // Task.Run given a lambda that returns a Task unwraps it, so the second entry
            // completes only when InitializeWebServer's completion source does, not when Start
            // returns. Inside the first task, Nettoyer always runs after the database setup has
            // finished.
            return Task.WhenAll(Task.Run(() =>
                {
                    this.InitializeDatabaseServer();
                    _conciergeConcept.Nettoyer();
                }),
                Task.Run(() => this.InitializeWebServer()));
        }

        public void DisposeComponents()
        {
            _log.Info("DisposeComponents");

            _log.Info("Call stop on the web server");
            _webServerProvider.Stop();
        }

        private Task InitializeWebServer()
        {
            var tcs = new TaskCompletionSource<string>();

            // An already running server completes at once: the ready callback is not hooked and no
            // warm-up request is sent.
            if (_webServerProvider.IsStarted)
            {
                tcs.TrySetResult(null);
                return tcs.Task;
            }

            // The callback is assigned before Start so that a ready signal raised during Start is
            // not missed. TrySetResult makes a second signal harmless.
            _webServerProvider.WebServerReadyEvent = () =>
            {
                this.WebServerReadyEvent();
                tcs.TrySetResult(null);
            };

            _log.Info("Starting Webserver.");
            _webServerProvider.Start();
            _log.Info("Webserver Started");

            return tcs.Task;
        }

        private void InitializeDatabaseServer()
        {
            // Each database instance is started only when it is not already running, so a repeated
            // call skips the start and just logs.
            if (!_ipaDbProvider.IsInstanceStarted())
            {
                _log.Info("Starting Database IPA .");
                _ipaDbProvider.Start();
                _log.Info("Database Started IPA");
            }
            else
            {
                _log.Info("Database already started IPA");
            }

            if (!_dbProvider.IsInstanceStarted())
            {
                _dbProvider.Start();
            }
            // Migrations and then the default desktop credentials run on every initialization,
            // even when the instance was already up.
            _dbProvider.RunMigrations();
            _applicationProvider.SetDefaultDesktopCredentials();
        }

        private void WebServerReadyEvent()
        {
            _log.Info("WebServerReadyEvent");
            this.WarmUpWebSiteCall();
        }

        //there is no harm to leave this async void since the call time won't matter that much
        private async void WarmUpWebSiteCall()
        {
            _log.Info("WarmUpWebSiteCall");

            try
            {
                var httpClient = new HttpClient { BaseAddress = new Uri(_webServerProvider.GetLocalBaseAddress) };
                _log.InfoFormat("WarmUpWebSiteCall BaseAddress : {0}", httpClient.BaseAddress);
                // An empty relative URI requests the base address itself, so this is a GET of the
                // local site's root.
                var response = await httpClient.GetAsync("");
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    _log.Debug("Successful WarmUpWebSiteCall");
                }
                else
                {
                    _log.ErrorFormat("WarmUpWebSiteCall, local web site returns a {0} error", response.StatusCode);
                }
            }
            catch (Exception ex)
            {
                // Every failure is caught and logged here, including an invalid base address
                // rejected by the Uri constructor, because an exception leaving an async void
                // method would reach no caller.
                _log.Error("Error WarmUpWebSiteCall", ex);
            }
        }
    }
}
