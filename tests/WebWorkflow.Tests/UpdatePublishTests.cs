using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using FendeVan.Clients.Quanedor.Core.Workflows.DesktopTokens.Commands;
using FendeVan.Core.Engines.UpdateService.Requests;
using FendeVan.Core.Engines.UpdateService.Responses;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using Newtonsoft.Json;
using FendeVan.Core.Infrastructure.Extensions;
using Ninject;
using ShortBus;
using VALVIVIO.IPA.Service.Core.Models.Models.Synchronization;
using Xunit;

namespace WebWorkflow.Tests
{
    public class UpdatePublishTests
    {
        private class Fichier : HttpPostedFileBase
        {
            private readonly Stream _contenu = new MemoryStream(Encoding.UTF8.GetBytes("paquet"));

            public override Stream InputStream => _contenu;
        }

        private class Requete : HttpRequestBase
        {
            public Stream Corps;
            public NameValueCollection Entetes = new NameValueCollection();
            public override Stream InputStream => Corps;
            public override NameValueCollection Headers => Entetes;
        }

        private class Reponse : HttpResponseBase
        {
            public override int StatusCode { get; set; } = 200;
        }

        private class Contexte : HttpContextBase
        {
            public Requete Demande = new Requete();
            public Reponse Retour = new Reponse();
            public override HttpRequestBase Request => Demande;
            public override HttpResponseBase Response => Retour;
        }

        /// <summary>
        /// The desktop's services (ServicesDesktopController) as the site's kernel builds them, on a
        /// request with that body and AuthToken header.
        /// </summary>
        private static (ServicesDesktopController Services, Contexte Contexte) Services(IKernel kernel, string corps = "", string jeton = null)
        {
            var contexte = new Contexte();
            contexte.Demande.Corps = new MemoryStream(Encoding.UTF8.GetBytes(corps));
            contexte.Demande.Entetes["AuthToken"] = jeton;
            var services = kernel.Get<ServicesDesktopController>();
            services.ControllerContext = new ControllerContext(contexte, new RouteData(), services);
            return (services, contexte);
        }

        /// <summary>
        /// The update page (MiseAJour), as the site's kernel builds it, publishes the posted update:
        /// the next patch version of its application, with the uploaded file as its content; the
        /// update service (api/update/getupdateplanex, getupdatecontent) plans it for the desktop's
        /// version and hands its file to the updater.
        /// </summary>
        [Fact]
        public void Posted_update_is_published_with_its_file()
        {
            Web.Tests.SiteCatalog.Make();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            // The catalog as the site's start makes it.
            FendeVan.Clients.Quanedor.Core.Infrastructure.Configuration.MigrationsConfiguration.Start();
            var tag = "Essai-" + System.Guid.NewGuid().ToString("N");

            var model = new MiseAJourViewModel { ApplicationTag = tag, Creator = "admin", Comment = "Correctifs", Content = new Fichier() };
            kernel.Get<MiseAJourController>().MiseAJour(model).Wait();

            Assert.Equal("Mise à jour enregistrée avec succès", model.Message);
            var context = kernel.Get<IFendeVanDbContextFactory>().Get(SchemaName.Common);
            var update = context.Updates.Single(u => u.ApplicationTag == tag);
            Assert.Equal("paquet", Encoding.UTF8.GetString(context.UpdateContents.Single(c => c.UpdateId == update.UpdateId).Content));

            var plan = (ContentResult)Services(kernel).Services.GetUpdatePlan(new GetUpdatePlanRequest { ApplicationTag = tag, Version = "1.0.0" }).Result;
            Assert.Equal("1.0.1", JsonConvert.DeserializeObject<GetUpdatePlanResponse>(plan.Content).Updates.Single().Version);
            var fichier = (FileContentResult)Services(kernel).Services.GetUpdateContent(new GetUpdateRequest { ApplicationTag = tag, Version = "1.0.1" }).Result;
            Assert.Equal("paquet", Encoding.UTF8.GetString(fichier.FileContents));
            Assert.Empty(JsonConvert.DeserializeObject<GetUpdatePlanResponse>(((ContentResult)Services(kernel).Services.GetUpdatePlan(new GetUpdatePlanRequest { ApplicationTag = tag, Version = "1.0.1" }).Result).Content).Updates);
        }

        /// <summary>
        /// The case list of the synchronisation service (api/cases) answers the agent of the desktop
        /// token the header carries (the base64 of its hash, as 061's provider sends it); another
        /// token, or another agent's request, gets 400 "Invalid token.", on which the desktop drops its token.
        /// </summary>
        [Fact]
        public void Case_list_answers_the_desktop_token_of_its_agent_only()
        {
            var kernel = IllustrationTests.Kernel();
            FendeVan.Clients.Quanedor.Core.Infrastructure.Configuration.MigrationsConfiguration.Start();
            var jeton = kernel.Get<IMediator>().RequestThrowAsync(new CreateDesktopTokenCommand { AgentCode = "Guest", CPUId = "CPU1" }).Result.Data.DesktopToken;
            var entete = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(jeton.Hash));

            var valide = Services(kernel, "{\"AgentCode\":\"Guest\"}", entete);
            var cas = (ContentResult)valide.Services.Cases().Result;
            Assert.Equal(200, valide.Contexte.Retour.StatusCode);
            Assert.NotNull(JsonConvert.DeserializeObject<System.Collections.Generic.IList<IPASyncCaseDisplayInformation>>(cas.Content));

            foreach (var (corps, autre) in new[] { ("{\"AgentCode\":\"Guest\"}", "YXV0cmU="), ("{\"AgentCode\":\"REP0001\"}", entete) })
            {
                var refuse = Services(kernel, corps, autre);
                Assert.Equal("Invalid token.", ((ContentResult)refuse.Services.Cases().Result).Content);
                Assert.Equal(400, refuse.Contexte.Retour.StatusCode);
            }
        }
    }
}
