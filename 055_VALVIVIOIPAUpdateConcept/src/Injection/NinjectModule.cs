using VALVIVIO.IPA.UpdateConcept.BusinessComponent;
using VALVIVIO.IPA.UpdateConcept.BusinessWorkflow;
using VALVIVIO.IPA.UpdateConcept.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using Ninject;
using Ninject.Activation;
using Ninject.Modules;
using System;
using System.Configuration;
using System.Data.Entity;
using System.Linq;

namespace VALVIVIO.IPA.UpdateConcept.Injection
{
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        public override void Load()
        {
            // on prend la chaine de connexion de la propritété "FendeVan" soit dans le app config si nous sommes en serveur
            // soit on utilise la base de donnée sqlexpress locale "(LocalDb)\\Illustration sur la machine locale
            string connString = string.Empty;
            var desktopMode = ConfigurationManager.AppSettings["DesktopMode"];

            // Any value other than "true", in any letter case, selects the server connection
            // string, and so does a missing setting.
            if (!string.IsNullOrEmpty(desktopMode) && desktopMode.ToLowerInvariant() == "true")
            {
                // Attaches the FendeVan.mdf file under the user's roaming AppData folder to the
                // local Illustration instance.
                connString = string.Format(@"Data Source=(LocalDb)\Illustration;AttachDBFileName={0}.mdf;Initial Catalog={1};Integrated Security=true",
                        String.Concat(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "\\Quanedor\\Illustration\\Database\\FendeVan"),
                        "FendeVan");
            }
            else
            {
                // Throws NullReferenceException at load time if the config has no "FendeVan"
                // connection string.
                connString = ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString;
            }

            this.Bind<BusinessComponent.IUpdateConcept>().To<UpdateConcept.BusinessComponent.UpdateConcept>();
            this.Bind<BusinessWorkflow.IUpdateConcept>().To<UpdateConcept.BusinessWorkflow.UpdateConcept>();
            this.Bind<IConceptDbContextFactory>().To<ConceptDbContextFactory>();
            // The connection string is fixed once in Load. Each resolution builds a new context,
            // because Ninject bindings are transient by default.
            this.Bind<IIPAConceptDbContext>().ToMethod<IPAConceptDbContext>((context) =>
            {
                var dbContext = new IPAConceptDbContext();
                dbContext.Database.Connection.ConnectionString = connString;
                return dbContext;
            });
        }
    }
}
