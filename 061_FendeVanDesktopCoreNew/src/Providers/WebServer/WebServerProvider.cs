/*
 * Configures and starts a local web server for the desktop app and derives the local and remote
 * addresses the app uses. The constructor reads the remote server URI from app settings and builds
 * the claims desktop address under it. Start runs Initialize, which makes sure an IIS Express
 * config file exists under the user's roaming app data, copying it from an embedded resource when
 * absent. Initialize then fills the injected IWebServer with the site path, port range, config
 * file, IP address and site name, and starts it unless it is already running. Port and
 * GetLocalBaseAddress read the server's port, so they are only meaningful once Start has chosen
 * one.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Reflection;
using Common.Logging;
using FendeVan.Desktop.CoreNew.Helpers;
using FendeVan.Desktop.CoreNew.Servers.LocalWebServer;


namespace FendeVan.Desktop.CoreNew.Providers.WebServer
{
    public class WebServerProvider : IWebServerProvider
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly Uri _baseClaimsDesktopAddress;
        private readonly Uri _remoteWebServerAddress;

        public IWebServer WebServer { get; set; }

        public string GetRemoteServerHost
        {
            get { return _remoteWebServerAddress.GetLeftPart(UriPartial.Authority); }
        }

        public string GetBaseRemoteServerAddress
        {
            get { return _remoteWebServerAddress.AbsoluteUri; }
        }

        public string GetBaseClaimsDesktopAddress
        {
            get { return _baseClaimsDesktopAddress.AbsoluteUri; }
        }

        public string GetClaimsDesktopAddress(string lang)
        {
            // Appends the value from DesktopHelper.GetCPUId and the language as query parameters
            // to the claims desktop address.
            return string.Format("{0}?CPUId={1}&lang={2}", _baseClaimsDesktopAddress.AbsoluteUri, DesktopHelper.GetCPUId(), lang);
        }

        public string GetLocalBaseAddress
        {
            get { return new Uri(string.Format("http://{0}:{1}", ConfigurationManager.AppSettings["LocalWebServer:WebServerIpAddress"] ?? "127.0.0.1", Port.ToString(CultureInfo.InvariantCulture))).AbsoluteUri; }
        }

        public int Port
        {
            get { return this.WebServer.Port; }
        }

        public Action WebServerReadyEvent { get; set; }

        public bool IsStarted { get; set; }


        public WebServerProvider(IWebServer webServer)
        {
            this.WebServer = webServer; 

            _remoteWebServerAddress = new Uri(ConfigurationManager.AppSettings["ExternalService:RemoteWebServerURI"]);
            _baseClaimsDesktopAddress = new Uri(_remoteWebServerAddress, "agent/claimsdesktop");
        }

        private bool Initialize()
        {
            _log.Debug("Web Server - Starting web server.");

            var webConfigFile = ConfigurationManager.AppSettings["LocalWebServer:WebServerConfigFile"];
            // An empty or whitespace setting falls back to the default file name.
            if(string.IsNullOrWhiteSpace(webConfigFile)){
                webConfigFile = "applicationHost.config";
            }
            _log.DebugFormat("Config file name is {0}",webConfigFile);

            var webServerConfigPath = string.Format(@"{0}\Quanedor\Illustration\IISExpress\",
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            _log.InfoFormat("Web server config path is {0}", webServerConfigPath);

            var webServerConfigFilePath = Path.Combine(webServerConfigPath, webConfigFile);
            _log.InfoFormat("Web server config file path is {0}", webServerConfigFilePath);

            // The file is only created when missing, so an existing file is reused as is.
            if(!File.Exists(webServerConfigFilePath))
                 CreateWebServerConfig(webServerConfigPath, webServerConfigFilePath);

            // CodeBase is a file: URI, so GetDirectoryName returns a path prefixed with file:\.
            // The Replace strips that prefix, leaving a plain directory path ending in \Web\.
            var webAppPath = ConfigurationManager.AppSettings["LocalWebServer:OverwriteDefaultPath"] ??
                    string.Format(@"{0}\Web\", Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase)).Replace("file:\\", "");
            _log.InfoFormat("Web App path is {0}", webAppPath);
            var webAppIpAddress = ConfigurationManager.AppSettings["LocalWebServer:WebServerIpAddress"] ??
                "127.0.0.1";
            _log.InfoFormat("Web App ip address is {0}", webAppIpAddress);
            this.WebServer.PhysicalDir = webAppPath;

            // Int32.Parse throws if either port setting is missing or not a number, so Start fails
            // before anything is launched.
            this.WebServer.RangeStartPort = Int32.Parse(ConfigurationManager.AppSettings["LocalWebServer:RangeStartPort"]);
            this.WebServer.RangeEndPort = Int32.Parse(ConfigurationManager.AppSettings["LocalWebServer:RangeEndPort"]);
            this.WebServer.ConfigFilePath = webServerConfigFilePath;
            this.WebServer.IpAddress = webAppIpAddress;
            this.WebServer.SiteName = ConfigurationManager.AppSettings["LocalWebServer:SiteName"] ?? String.Empty;

            // Short-circuits, so an already running server is kept rather than started again.
            return this.WebServer.IsStarted() || this.WebServer.Start();
        }

        public void Start()
        {
            // Reset first so that a failed start leaves it false.
            IsStarted = false;

            var hasStarted = Initialize();

            if(hasStarted)
            {
                _log.Debug("Web Server - Web Server started successfully");
                IsStarted = true;
                // The ready callback fires only after a successful start.
                if (WebServerReadyEvent != null)
                    WebServerReadyEvent();
            }
            else {
                Exception ex = new Exception("Web server - Unable to start Web Server.");
                _log.Error(ex);
                throw ex;
            }
        }

        public void Stop()
        {
            if(this.WebServer.IsStarted())
                 this.WebServer.Stop();
            // Ends false whether or not a server was running.
            IsStarted = false;
        }

        private void CreateWebServerConfig(string webServerConfigPath, string webServerConfigFilePath)
        {
            if(!Directory.Exists(webServerConfigPath))
            {
                _log.Info("Web server config path does not exists, it will be created.");
                Directory.CreateDirectory(webServerConfigPath);
                _log.Info("Directory created.");
            }

            _log.Info("Web server config file does not exists.");
            var currentAssembly = typeof(WebServerProvider).Assembly;
            // The embedded default config is copied byte for byte into the new file.
            using (var resourceStream = currentAssembly.GetManifestResourceStream("FendeVan.Desktop.CoreNew.Configuration.Common.applicationhost.config"))
            {
                using(var fileStream = File.Create(webServerConfigFilePath))
                {
                    resourceStream.CopyTo(fileStream);
                }
            }

            _log.Info("Web server config file created.");
        }
    }
}
