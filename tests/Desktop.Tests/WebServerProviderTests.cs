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
            Assert.Equal("https://illustration.test/ipa/", provider.GetBaseRemoteServerAddress);
            Assert.Equal("https://illustration.test", provider.GetRemoteServerHost);
            // The claims page hangs under the remote site's path, kept by its trailing slash.
            Assert.Equal("https://illustration.test/ipa/agent/claimsdesktop", provider.GetBaseClaimsDesktopAddress);
        }
    }
}
