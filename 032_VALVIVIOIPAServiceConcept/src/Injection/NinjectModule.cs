/*
 * Registers the service's dependencies with Ninject: business components, the workflow, a
 * singleton context factory and a context binding. Load first picks a connection string, either a
 * per-user LocalDb file in desktop mode or the configured one otherwise, and every context built
 * later uses it.
 */
using VALVIVIO.IPA.Service.Concept.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using System;
using VALVIVIO.IPA.Service.Concept.DatabaseContext;

namespace VALVIVIO.IPA.Service.Concept.Injection
{
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        public override void Load()
        {
            string connString = "";
            string desktopMode = System.Configuration.ConfigurationManager.AppSettings["DesktopMode"];
            // The comparison ignores case, so "True" or "TRUE" also enable desktop mode; a missing
            // value or any other value uses the configured connection string.
            if (!string.IsNullOrEmpty(desktopMode) && desktopMode.ToLowerInvariant() == "true")
            {
                // The database file path is the roaming application-data folder plus a fixed
                // subpath, and the format string appends ".mdf".
                connString = string.Format("Data Source=(LocalDb)\\Illustration;AttachDBFileName={0}.mdf;Initial Catalog={1};Integrated Security=true",
                        System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Quanedor\\Illustration\\Database\\FendeVan", "FendeVan");

            }
            else
            {
                // Throws if no "FendeVan" connection string is configured, because the
                // indexer then returns null.
                connString = System.Configuration.ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString;
            }

            //Bind Components
            Bind<Interface.BusinessComponent.IConcept>().To<Concept.BusinessComponent.Concept>();
            Bind<IGenerateurJetonXml>().To<Concept.BusinessComponent.GenerateurJetonXml>();

            //Bind WorkFlow
            Bind<Interface.BusinessWorkflow.IConcept>().To<Concept.BusinessWorkflow.Concept>();

            //Bind DbContext
            Bind<IConceptDbContextFactory>().To<ConceptDbContextFactory>().InSingletonScope();
            // No scope is given, so Ninject's default transient scope builds a new context on
            // every resolution, each one set to the connection string captured when Load ran.
            Bind<IIPAConceptDbContext>().ToMethod(context =>
            {
                var dbContext = new IPAConceptDbContext();
                dbContext.Database.Connection.ConnectionString = connString;
                return dbContext;
            });
        }
    }
}
