/*
 * Implements IWebServer on top of IIS Express. Start picks the first port in the configured range
 * that has no active TCP listener. It then rewrites the matching site in the config file so it
 * points at PhysicalDir and binds http to that port and IpAddress. Finally it launches IIS Express
 * with the config and site name, or with the folder and port when either of those is empty.
 * IsStarted only reports whether a launched instance is held, not whether the process is still
 * running.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Xml.Linq;
using Common.Logging;
using FendeVan.Desktop.CoreNew.Servers.LocalWebServer.Tools;

namespace FendeVan.Desktop.CoreNew.Servers.LocalWebServer
{
    public class WebServerIisExpress : IWebServer
    {
        private FendeVan.Desktop.CoreNew.Servers.LocalWebServer.Tools.IISExpress _iisExpress;
        private readonly ILog _log = LogManager.GetLogger(typeof (WebServerIisExpress));

        public string ConfigFilePath { get; set; }
        public string PhysicalDir { get; set; }
        public string SiteName { get; set; }
        public string IpAddress { get; set; }
        public int Port { get; set; }
        public int RangeStartPort { get; set; }
        public int RangeEndPort { get; set; }

        public bool Start()
        {
            // Throws ArgumentOutOfRangeException when no port in the range is free.
            Port = GetFirstAvailablePort(RangeStartPort, RangeEndPort);

            _log.InfoFormat("Web App will listen to port {0}", Port);

            if(File.Exists(ConfigFilePath))
            {
                // NOTE: This is not thread safe, need to enhance to be used in multiple thread
                var xDocument = XDocument.Load(ConfigFilePath);

                // SingleOrDefault throws if more than one site carries SiteName.
                var site =
                    xDocument.Descendants("site")
                        .SingleOrDefault(n => (string) n.Attribute("name") == SiteName);
                var virtualDir =
                    site.Descendants("virtualDirectory").Attributes("physicalPath").SingleOrDefault();

                virtualDir.SetValue(PhysicalDir);

                var binding =
                    site.Descendants("binding")
                        .Where(e => e.Attribute("protocol").Value == "http")
                        .Attributes("bindingInformation")
                        .FirstOrDefault();

                binding.SetValue(string.Format("*:{0}:{1}", Port, IpAddress));

                xDocument.Save(ConfigFilePath);
            }

            var showIisSysTrayParam = false;
            // Defaults to false. An unparseable value also leaves it false, because TryParse sets
            // false on failure.
            if(!string.IsNullOrWhiteSpace(System.Configuration.ConfigurationManager.AppSettings["LocalWebServer:ShowIisSysTray"]))
            {
                bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["LocalWebServer:ShowIisSysTray"].ToLower(CultureInfo.InvariantCulture), out showIisSysTrayParam);
            }
            // The folder-and-port launch is used when either the config path or the site name is
            // empty; otherwise the config-and-site launch is used.
            _iisExpress = (string.IsNullOrEmpty(ConfigFilePath) || string.IsNullOrEmpty(SiteName)) ? IISExpress.Start("v4.0", PhysicalDir, Port.ToString(CultureInfo.InvariantCulture), showIisSysTrayParam) : IISExpress.StartWithConfig(ConfigFilePath, SiteName, showIisSysTrayParam);

            return IsStarted();
        }

        public void Stop()
        {
            if (_iisExpress != null)
            {
                _iisExpress.Stop();
                // Cleared so that IsStarted reports false and a second Stop does nothing.
                _iisExpress = null;
            }
        }

        public bool IsStarted()
        {
            return _iisExpress != null;
        }

        /// <summary>
        /// Lists min through max inclusive, so 8000 to 8002 gives 8000, 8001 and 8002, and returns
        /// the first port no active TCP listener uses. Zero doubles as "none found", so port 0
        /// cannot be returned as a valid choice.
        /// </summary>
        private int GetFirstAvailablePort(int min, int max)
        {
            var properties = IPGlobalProperties.GetIPGlobalProperties();
            var tcpEndPoints = properties.GetActiveTcpListeners();
            var rangeValues = Enumerable.Range(min, max - min + 1).ToList();

            var result =
                rangeValues.Where(i => tcpEndPoints.All(t => t.Port != i))
                    .Select(i => i)
                    .FirstOrDefault();

            if (result == 0)
            {
                throw new ArgumentOutOfRangeException(string.Format("Unable to find an open port with the range of {0}-{1}", min, max));
            }

            return result;
        }
    }
}
