using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Desktop.CoreNew.Extensions;
using FendeVan.Desktop.CoreNew.Providers.WebServer;
using FendeVan.Desktop.CoreNew.Servers.LocalWebServer;
using Ninject;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// The local site, the Web folder the desktop's build places (the site in desktop mode), served
    /// by stubs/xsp4 in place of IIS Express at the binding the start wrote, and opened at the address
    /// the desktop's browser opens.
    /// </summary>
    public class LocalSiteTests
    {
        /// <summary>
        /// After the desktop's start (DesktopStartTests: its catalog, the claims of REP0001 saved), the
        /// local site's sign-in (Login, the menu's "Connecter") signs in the desktop's agent, and
        /// "Nouveau" makes his illustration, whose summary the calculation catalog IPALocal prices.
        /// </summary>
        [Fact]
        public async Task Local_site_signs_in_the_desktop_agent_whose_new_illustration_is_priced()
        {
            await new DesktopStartTests().Start_makes_the_catalogs_and_the_web_server_configuration_and_the_claims_save_the_token();
            var configFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Quanedor\Illustration\IISExpress\applicationHost.config");
            var port = int.Parse(((string)XDocument.Load(configFile).Descendants("binding").Single().Attribute("bindingInformation")).Split(':')[1]);
            var accueil = new WebServerProvider(new WebServerIisExpress { Port = port }).GetLocalBaseAddress.GetAbsoluteUri("/fr");

            var racine = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(racine, "FendeVan.slnx")))
            {
                racine = Path.GetDirectoryName(racine.TrimEnd(Path.DirectorySeparatorChar));
            }
            var site = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(racine, "stubs", "xsp4", "bin", "Debug", "xsp4.exe")}\" --address 127.0.0.1 --port {port} --nonstop")
            {
                WorkingDirectory = Path.Combine(racine, "016_VALVIVIOIPADesktop", "bin", "Debug", "Web"),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            int policeId;
            try
            {
                using (var http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromMinutes(5) })
                {
                    for (var essai = 0; ; essai++)
                    {
                        try
                        {
                            (await http.GetAsync(accueil)).EnsureSuccessStatusCode();
                            break;
                        }
                        catch (HttpRequestException) when (essai < 60)
                        {
                            Thread.Sleep(1000);
                        }
                    }

                    (await http.GetAsync(accueil + "/Login")).EnsureSuccessStatusCode();
                    var clients = (await http.GetAsync(accueil + "/Illustration/NouvelleIllustration")).EnsureSuccessStatusCode();
                    policeId = int.Parse(clients.RequestMessage.RequestUri.Segments.Last());
                    Assert.Contains("760", await http.GetStringAsync(accueil + "/Sommaire/" + policeId));
                }
            }
            finally
            {
                site.Kill();
            }

            var kernel = DesktopKernelTests.DesktopKernel();
            var context = (FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IPAFendeVanDbContext)kernel.Get<IFendeVanDbContextFactory>().Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan);
            Assert.Equal("REP0001", context.IPAPolicyEx.Where(p => p.PolicyId == policeId).Select(p => p.Portfolio.Agent.Code).Single());
        }
    }
}
