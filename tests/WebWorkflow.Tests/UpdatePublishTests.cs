using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using Ninject;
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

        /// <summary>
        /// The update page (MiseAJour), as the site's kernel builds it, publishes the posted update:
        /// the next patch version of its application, with the uploaded file as its content.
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
        }
    }
}
