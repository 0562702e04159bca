using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Permissions.Common;
using FendeVan.Core.Workflows.Roles.Common;
using FendeVan.Desktop.CoreNew.BusinessWorkflow;
using FendeVan.Desktop.CoreNew.Providers.Application;
using FendeVan.Desktop.CoreNew.Providers.Databases;
using FendeVan.Engine.Library.Interface;
using FendeVan.Desktop.CoreNew.Providers.WebServer;
using FendeVan.Desktop.CoreNew.Tools;
using Ninject;
using VALVIVIO.IPA.Desktop.Helpers;
using VALVIVIO.IPA.Desktop.Notifications;
using VALVIVIO.IPA.Desktop.Providers.DesktopClaims;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// The desktop's start as App.OnStartup and AppHelper.InitApp order it, but its windows (splash,
    /// browser, main window), on the server of the LocalDb:ServerConnectionString setting.
    /// </summary>
    public class DesktopStartTests
    {
        /// <summary>
        /// The kernel; the components (ComponentHelper): the calculation catalog made from BD\Calcul.sql
        /// and the FendeVan catalog by its migrations, and the web server's IIS Express configuration,
        /// where the start stops here (no IIS Express); then the sign-in: the claims as the site's
        /// ClaimsDesktop writes them, read as BrowserEventsHandler reads them, handed to
        /// DesktopClaimsProvider, which saves the agent, his business card and the token and writes the
        /// limits the tray reminder (013) reads.
        /// </summary>
        [Fact]
        public async Task Start_makes_the_catalogs_and_the_web_server_configuration_and_the_claims_save_the_token()
        {
            var kernel = DesktopKernelTests.DesktopKernel();
            // A first start: no FendeVan catalog yet.
            System.Data.Entity.Database.Delete("Data Source=127.0.0.1,14330;Initial Catalog=FendeVan;User ID=sa;Password=sa");
            var configFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Quanedor\Illustration\IISExpress\applicationHost.config");
            File.Delete(configFile);

            // ComponentHelper as the kernel builds it, but its notification helper (WPF message boxes,
            // not used by the components' start); the start stops where IIS Express is started.
            var components = new ComponentHelper(kernel.Get<IApplicationProvider>(), kernel.Get<IWebServerProvider>(), kernel.Get<IDatabaseProvider>(), kernel.Get<IIllustrationServer>(), null, kernel.Get<IConciergeConcept>());
            await Assert.ThrowsAsync<Win32Exception>(() => components.InitializeComponents());

            var calcul = ConfigurationManager.ConnectionStrings["Calcul"].ConnectionString;
            Assert.Equal("Data Source=127.0.0.1,14330;User ID=sa;Password=sa;Initial Catalog=IPALocal", calcul);
            using (var connection = new SqlConnection(calcul))
            {
                connection.Open();
                Assert.True((int)new SqlCommand("SELECT COUNT(*) FROM dbo.IPAT1001_PRODT", connection).ExecuteScalar() > 0);
            }
            var guest = await kernel.Get<IApplicationProvider>().GetAgentAsync("Guest");
            var site = XDocument.Load(configFile).Descendants("site").Single();
            Assert.EndsWith(@"\Web\", (string)site.Descendants("virtualDirectory").Single().Attribute("physicalPath"));
            Assert.Equal($"*:{kernel.Get<IWebServerProvider>().Port}:localhost", (string)site.Descendants("binding").Single().Attribute("bindingInformation"));

            var token = new DesktopToken { AgentCode = "REP0001", Hash = "jeton", ExpirationDateSoftLimit = new DateTime(2026, 12, 1, 14, 0, 0, DateTimeKind.Utc), ExpirationDateHardLimit = new DateTime(2026, 12, 20, 14, 0, 0, DateTimeKind.Utc), ExpirationDateHash = "date" };
            var json = new JavaScriptSerializer().Serialize(new
            {
                FirstName = "Marie", LastName = "Tremblay", DesktopToken = token, AgentCode = "REP0001",
                Roles = new List<RoleInformation> { new RoleInformation { Name = "DSIGN_IREPRESENTANT", Permissions = new List<PermissionInformation> { new PermissionInformation { Name = "DSIGN_IACCMODELOCAL" } } } },
                CodeReseau = "2"
            });
            var claims = (IPAAgentClaims)new DataContractJsonSerializer(typeof(IPAAgentClaims)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));
            // Its tabs and notification helper (WPF) are left out: it stops where it tells the window.
            var claimsProvider = new DesktopClaimsProvider(kernel.Get<IApplicationProvider>(), null, null, kernel.Get<IWebServerProvider>(), kernel.Get<IFendeVanDbContextFactory>());
            await Assert.ThrowsAsync<NullReferenceException>(() => claimsProvider.HandleAsync(new ClaimsReturnedNotification { GuestAgentId = guest.AgentId, AgentClaims = claims }));

            Assert.Equal("jeton", kernel.Get<IApplicationProvider>().GetDesktopToken().DesktopToken.Hash);
            var context = (FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IPAFendeVanDbContext)kernel.Get<IFendeVanDbContextFactory>().Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan);
            var agent = context.IPAAgentEx.Single(a => a.Code == "REP0001");
            Assert.Equal(new[] { "Marie", "Tremblay", "2" }, new[] { agent.FirstName, agent.LastName, context.IPAReseau.Single(r => r.IPA_ReseauId == agent.IPA_ReseauId).IPA_CodeReseau.ToString() });
            Assert.Equal("Tremblay", context.IPABusinessCardsEx.Single(c => c.AgentId == agent.AgentId && c.DefaultCard).LastName);
            Assert.Equal("01/12/2026 02:00:00 PM", RegistryTool.Read("DesktopTokenSoftLimit"));
            Assert.Equal("20/12/2026 02:00:00 PM", RegistryTool.Read("DesktopTokenHardLimit"));
        }
    }
}
