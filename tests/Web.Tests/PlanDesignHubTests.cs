using System.IO;
using System.Linq;
using System.Web;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Hubs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Ninject;
using Xunit;

namespace Web.Tests
{
    public class PlanDesignHubTests
    {
        /// <summary>
        /// The hub the notifications write to, taken from the kernel the web starts with:
        /// a call on a client is not sent anywhere, it is recorded for the request so the
        /// controller can hand it back to the page.
        /// </summary>
        [Fact]
        public void Client_call_on_the_kernel_hub_is_recorded_in_the_request_callbacks()
        {
            SiteCatalog.Make();  // the site's start makes the catalog before any request
            NinjectWebCommon.Start();  // before the request: the modules read the settings, which a bare HttpContext cannot give under Mono
            // Once a request is made, Mono reads the configuration through the web's for the whole run:
            // the statistics' connection string (read once, by the type) is read before, as the site's pages find it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FendeVan.Clients.Quanedor.Web.DataAccess.RequeteStatistiques).TypeHandle);
            // Entity Framework keeps the connection strings it reads first: read them outside the request too.
            using (var context = (System.Data.Entity.DbContext)NinjectWebCommon.GetKernel().Get<FendeVan.Core.Models.DatabaseContexts.IFendeVanDbContextFactory>().Get())
            {
                Assert.Contains("14330", context.Database.Connection.ConnectionString);
            }
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            IHub hub = NinjectWebCommon.GetKernel().Get<PlanDesignHub>();

            hub.Clients.Client("connexion-1").RafraichirSectionPreneur();
            hub.Clients.Client("connexion-1").AfficherMessageSommaire("Policy_7_", "<p/>", "Error");

            var callbacks = Notifications.Obtenir();
            Assert.Equal(new[] { "RafraichirSectionPreneur", "AfficherMessageSommaire" }, callbacks.Select(c => c.Nom));
            Assert.Equal(new object[] { "Policy_7_", "<p/>", "Error" }, callbacks[1].Arguments);
            Assert.Same(callbacks, HttpContext.Current.Items["Callback"]);
        }
    }
}
