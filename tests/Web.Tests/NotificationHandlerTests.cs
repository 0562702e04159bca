using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Depot.Notifications;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Hubs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using FendeVan.Clients.Quanedor.Web.Notifications.Entities.HubNotifications;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using Ninject;
using ShortBus;
using Xunit;

// The tests share the site's one kernel (NinjectWebCommon), which is built once: they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Web.Tests
{
    public class NotificationHandlerTests
    {
        /// <summary>
        /// A deposit change published on the mediator reaches the web's handler as its Ninject
        /// modules bind it, and the handler's client calls are recorded for the request.
        /// </summary>
        [Fact]
        public void Custom_deposit_notification_records_the_flag_and_monthly_amount_callbacks()
        {
            SiteCatalog.Make();  // the site's start makes the catalog before any request
            // The kernel is built outside a request (with a request set, the configuration would be
            // read through the web's, which has no host here); the notification runs in one.
            Common.Logging.LogManager.Adapter = new Common.Logging.Simple.NoOpLoggerFactoryAdapter();
            HttpContext.Current = null;
            NinjectWebCommon.Start();
            var mediator = NinjectWebCommon.GetKernel().Get<IMediator>();
            // Once a request is made, Mono reads the configuration through the web's for the whole run:
            // the statistics' connection string (read once, by the type) is read before, as the site's pages find it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FendeVan.Clients.Quanedor.Web.DataAccess.RequeteStatistiques).TypeHandle);
            // Entity Framework keeps the connection strings it reads first: read them outside the request too.
            using (var context = (System.Data.Entity.DbContext)NinjectWebCommon.GetKernel().Get<FendeVan.Core.Models.DatabaseContexts.IFendeVanDbContextFactory>().Get())
            {
                Assert.Contains("14330", context.Database.Connection.ConnectionString);
            }
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));

            var response = mediator.NotifyAsync(new DepotPersonnaliseEnregistrementNotification { PossedeVersement = true, Montant = 250m, ConnectionId = "connexion-1" }).Result;

            Assert.Null(response.Exception);
            var callbacks = Notifications.Obtenir();
            Assert.Equal(new[] { "MettreAJourIndicateurDepotPersonnalise", "MettreAJourMontantDepotMensuel" }, callbacks.Select(c => c.Nom));
            Assert.Equal(new object[] { true }, callbacks[0].Arguments);
            Assert.Equal(new object[] { 250m }, callbacks[1].Arguments);
        }

        /// <summary>
        /// An insured removed from the policy takes its summary messages ("Insured_5_...") off the
        /// page; an insured added (a new id) has none to take off.
        /// </summary>
        [Theory]
        [InlineData(EntityAddRemoveType.Removed, true)]
        [InlineData(EntityAddRemoveType.Added, false)]
        public async Task Insured_removed_clears_its_summary_messages(EntityAddRemoveType type, bool retire)
        {
            FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.AutoMapperConfiguration.Configure();
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var handler = new InsuredEntityAddedOrRemovedNotificationHandler(null, new MediateurLimites());

            await handler.ExecuteNotification(new NotificationParam { PolicyId = 7, EntityId = 5, EntityType = EntityType.Insured, EntityAddRemoveType = type, ConnectionId = "" }, new PlanDesignHub());

            var retraits = Notifications.Obtenir().Where(c => c.Nom == "RetirerMessageSommaireDebutePar").Select(c => c.Arguments[0]);
            Assert.Equal(retire ? new object[] { "Insured_5_" } : new object[0], retraits);
        }

        /// <summary>The policy's limits, none reached.</summary>
        private class MediateurLimites : IMediator
        {
            public Task<Response<T>> RequestAsync<T>(IAsyncRequest<T> request)
            {
                return Task.FromResult(new Response<T> { Data = (T)(object)new IPAPolicyLimitQueryResponse() });
            }

            public Response<T> Request<T>(IRequest<T> request) { throw new System.NotSupportedException(); }
            public Response Notify<T>(T notification) { throw new System.NotSupportedException(); }
            public Task<Response> NotifyAsync<T>(T notification) { throw new System.NotSupportedException(); }
        }
    }
}
