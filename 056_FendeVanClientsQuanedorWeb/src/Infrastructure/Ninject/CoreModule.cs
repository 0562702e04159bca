/*
 * Registers with Ninject the client layer's resource managers, current-information helper,
 * authorization entity, XML generators, rendering, XSL, serialization, REST, token and
 * calculation-message services, then the core's hasher, serialization and transformation tools.
 * Every binding is a singleton, so each binding yields one instance per kernel, built when it is
 * first resolved.
 */
using Ninject.Modules;
using FendeVan.Clients.Quanedor.Core.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Engines.Rapports;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Tools;
using FendeVan.Clients.Quanedor.Core.Tools.Transformation;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject
{
    public class CoreModule : NinjectModule
    {
        public override void Load()
        {
            // Both resource managers are bound to the same service with no name, each through a
            // delegate that returns the static ResourceManager of its generated resource class; a
            // constructor that takes a collection of ResourceManager receives both.
            Bind<System.Resources.ResourceManager>().ToMethod(ctx => Properties.Settings.ResourceManager).InSingletonScope();
            Bind<System.Resources.ResourceManager>().ToMethod(ctx => Properties.Labels.ResourceManager).InSingletonScope();
            // The same helper class also serves the core's interface below, but under a separate
            // binding, and Ninject keeps singleton instances per binding, so the two interfaces
            // get two distinct helper objects.
            Bind<ISetCurrentInformationHelper>().To<SetCurrentInformationHelper>().InSingletonScope();
            // The core's form of it (the opening of a saved illustration adjusts each policy).
            Bind<FendeVan.Core.Infrastructure.Helpers.ISetCurrentInformationHelper>().To<SetCurrentInformationHelper>().InSingletonScope();
            Bind<IEntiteAutorisation>().To<EntiteAutorisation>().InSingletonScope();
            // The client layer's (014) tools that the IPA services and the comparison report take;
            // no other module binds them.
            Bind<IOutilsEstObsolete>().To<OutilsEstObsolete>().InSingletonScope();
            Bind<IEnginRendu>().To<EnginRendu>().InSingletonScope();
            Bind<IXsl2Processor>().To<Xsl2Processor>().InSingletonScope();
            Bind<IBinarySerializationHelper>().To<BinarySerializationHelper>().InSingletonScope();
            Bind<IGenerateurXMLConcept>().To<GenerateurXMLConcept>().InSingletonScope();
            Bind<IGenerateurXMLIllustration>().To<GenerateurXMLIllustration>().InSingletonScope();
            Bind<IGenerateurXMLCommission>().To<GenerateurXMLCommission>().InSingletonScope();
            Bind<IAppelREST>().To<AppelREST>().InSingletonScope();
            Bind<ITokenGen>().To<TokenGen>().InSingletonScope();
            Bind<FendeVan.Clients.Quanedor.Core.Assembleurs.Calcul.IAssembleurMessageCalcul>().To<FendeVan.Clients.Quanedor.Core.Assembleurs.Calcul.AssembleurMessageCalcul>().InSingletonScope();
            // The core's tools, as the desktop's ToolModule binds the hasher.
            Bind<FendeVan.Core.Tools.Interfaces.IHasherTool>().To<FendeVan.Core.Tools.SHA512HasherTool>().InSingletonScope();
            // The full names select the core's types in FendeVan.Core.Tools rather than anything
            // in the client Tools namespaces imported above.
            Bind<FendeVan.Core.Tools.Interfaces.ISerializationTool>().To<FendeVan.Core.Tools.SerializationTool>().InSingletonScope();
            Bind<FendeVan.Core.Tools.Transformation.ITransformationTool>().To<FendeVan.Core.Tools.Transformation.TransformationTool>().InSingletonScope();
        }
    }
}
