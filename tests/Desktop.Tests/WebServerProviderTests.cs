using FendeVan.Desktop.CoreNew.Providers.WebServer;
using FendeVan.Desktop.CoreNew.Servers.LocalWebServer;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// The addresses the desktop opens, built by WebServerProvider from the settings in App.config
    /// and the port the IIS Express server took.
    /// </summary>
    public class WebServerProviderTests
    {
        [Fact]
        public void Addresses_come_from_the_settings_and_the_server_port()
        {
            var provider = new WebServerProvider(new WebServerIisExpress { Port = 8123 });

            Assert.Equal("http://localhost:8123/", provider.GetLocalBaseAddress);
            Assert.Equal("https://illustration.test/ipa", provider.GetBaseRemoteServerAddress);
            Assert.Equal("https://illustration.test", provider.GetRemoteServerHost);
            // The claims page takes the place of the remote address's last segment, so it does not
            // lie under it (the browser signs in again on a page under it).
            Assert.Equal("https://illustration.test/agent/claimsdesktop", provider.GetBaseClaimsDesktopAddress);
        }
    }
}
