/*
 * Describes a local web server configured with a site name, a physical directory, a config file,
 * an IP address, and either a port or a port range; Start reports success as a bool.
 */
namespace FendeVan.Desktop.CoreNew.Servers.LocalWebServer
{
    public interface IWebServer
    {
        string ConfigFilePath { get; set; }

        string PhysicalDir { get; set; }

        string SiteName { get; set; }

        string IpAddress { get; set; }

        int Port { get; set; }

        int RangeStartPort { get; set; }

        int RangeEndPort { get; set; }

        bool Start();

        void Stop();

        bool IsStarted();
    }
}
