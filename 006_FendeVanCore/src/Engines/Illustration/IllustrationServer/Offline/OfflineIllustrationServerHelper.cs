/*
 * Locates a locally running calculation engine process through a pid file under the user's
 * application data folder. It then builds HTTP clients that point at localhost on the port read
 * for that process. IsStarted both tests for the process and refreshes Port, so it must run before
 * the address or client is used. The constructor calls it once, and
 * OfflineIllustrationServer.Process calls it again on every request.
 */
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceModel;

namespace FendeVan.Core.Engines.Illustration.IllustrationServer.Offline
{
    [Bind]
    public class OfflineIllustrationServerHelper : IOfflineIllustrationServerHelper
    {
        #region Dependent variables

        private readonly IProcessHelper _processHelper;

        #endregion Dependent variables

        #region Properties

        /// <summary>
        /// Computed once per process from the roaming application data folder.
        /// </summary>
        public static readonly string PidFile = string.Format(@"{0}\Equisoft\FendeVan\CalcEngine\pid", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

        private static string _serviceAddress = @"http://localhost:{0}";

        public int Port { get; set; }

        #endregion Properties

        #region Constructors

        public OfflineIllustrationServerHelper(IProcessHelper processHelper)
        {
            _processHelper = processHelper;

            // The return value is ignored; the call exists to set Port, so an instance created
            // while the engine runs already has an address.
            IsStarted();
        }

        #endregion Constructors

        #region IOfflineIllustrationServerHelper interface

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public bool IsStarted()
        {
            // When the process is not running, Port keeps whatever value it had before; only the
            // false result signals absence.
            if (_processHelper.ProcessIsRunning(PidFile) == false)
            {
                return false;
            }

            string port = _processHelper.ExtractProcessPort(PidFile);

            Port = string.IsNullOrWhiteSpace(port) ? 0 : int.Parse(port);

            return Port != 0;
        }

        public string GetOfflineIllustrationServerAddress => string.Format(_serviceAddress, Port);

        public HttpClient GetHttpClient()
        {
            HttpClient httpClient;

            // Uri construction failures are wrapped in CommunicationException, so callers face the
            // same exception type as for transport errors.
            try
            {
                httpClient = new HttpClient
                {
                    BaseAddress = new Uri(GetOfflineIllustrationServerAddress)
                };
            }
            catch (Exception ex)
            {
                throw new CommunicationException("Error while communicating with remote host. See inner exception for details.", ex);
            }

            // Each call returns a new client that asks for JSON responses.
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            return httpClient;
        }

        #endregion IOfflineIllustrationServerHelper interface
    }
}
