/*
 * Registers the illustration pipeline with Ninject: the request factory, TXLife and XML helpers,
 * and the file-backed template and jurisdiction repositories that build requests; the calculation
 * servers that run them; the parser, response tools and data providers that read results; and the
 * web's statistics, concept, coverage and policy components. Rebind is used where a service may
 * already be bound, so that the type named here is the one resolved. Every binding is a singleton,
 * so one instance per binding serves all web requests in the kernel.
 */
using FendeVan.Core.Engines.Illustration.Requests;
using FendeVan.Core.Engines.Illustration.Requests.IllustrationTransactions;
using FendeVan.Core.Engines.Illustration.Responses;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Illustration.Responses.Tools;
using FendeVan.Core.Repositories;
using FendeVan.Core.Repositories.Factory;
using FendeVan.Core.Repositories.Mappers;
using Ninject.Modules;
using System;
using System.IO;
using System.Reflection;
using FendeVan.Core.Engines.Illustration.Helpers;
using FendeVan.Core.Engines.Illustration.Requests.Helpers;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using VALVIVIO.IPA.Service.Calcul.Engines.IIllustrationServer;
using FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessComponents;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Web.DataAccess;
using FendeVan.Clients.Quanedor.Web.DataAccess.Interface;
using FendeVan.Engine.Library.Interface;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject
{
    public class IllustrationModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IRequestFactory>().To<RequestFactory>().InSingletonScope();
            Bind<ITxLifeHelper>().To<TxLifeHelper>().InSingletonScope();
            Bind<IXmlHelper>().To<XmlHelper>().InSingletonScope();
            // The request builders' XML helper, which nothing else binds.
            Bind<IIllustrationXmlHelper>().To<IllustrationXmlHelper>().InSingletonScope();
            Bind<IResponseParser>().To<ParseMathValues>().InSingletonScope();
            Bind<IResponseTools>().To<ResponseTools>().InSingletonScope();
            // Rebind where the core's [Bind] attributes bind the service too, so that one binding stands.
            Rebind<IAgeFromInsuredHelper>().To<AgeFromInsuredHelper>().InSingletonScope();
            Rebind<ITemplateDocumentMapper>().To<TemplateDocumentMapper>().InSingletonScope();
            // The repository reads its templates from a folder under the application base: with a
            // base of C:\site\, the path is C:\site\App_Data\ProductGroups\RequestTemplates. The
            // argument is matched to the constructor parameter named filesPath, so renaming that
            // parameter stops the path from reaching it.
            Bind<IIllustrationRequestTemplatesRepository>().To<IllustrationRequestTemplatesFromXmlFilesRepository>().InSingletonScope().WithConstructorArgument("filesPath", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "ProductGroups", "RequestTemplates"));
            // The new business submission's template and the jurisdictions, read from App_Data as the request templates
            // (none is shipped: an empty template, no jurisdiction list).
            Bind<IIllustrationNewBusinessRequestTemplateRepository>().To<IllustrationNewBusinessRequestTemplatesFromXmlFilesRepository>().InSingletonScope().WithConstructorArgument("filePath", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "ProductGroups", "NewBusinessTemplates"));
            // This binding passes a single file, App_Data\Jurisdictions.xml, under the parameter
            // name jurisdictionsFilePath, while the line above passes the NewBusinessTemplates
            // path under filePath.
            Bind<IJurisdictionsRepository>().To<JurisdictionsRepository>().InSingletonScope().WithConstructorArgument("jurisdictionsFilePath", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Jurisdictions.xml"));
            Rebind<IIllustrationRequestTemplatesFactory>().To<IllustrationRequestTemplatesFactory>().InSingletonScope();
            
            // The transaction request, base request and response are rebound to the client's
            // classes; as singletons, one instance of each is shared by every illustration that
            // resolves them.
            Rebind<IIllustrationTransactionRequest>().To<IllustrationTransactionRequest>().InSingletonScope();
            Rebind<IBaseRequest>().To<Clients.Quanedor.Core.Engines.Illustration.Requests.BaseRequest>().InSingletonScope();
            Rebind<IResponse>().To<Clients.Quanedor.Core.Engines.Illustration.Responses.BaseResponse>().InSingletonScope();
            Bind<IDataProviderFactory>().To<DataProviderFactory>().InSingletonScope();
            Rebind<IDataProviderHelper>().To<DataProviderHelper>().InSingletonScope();
            // CalculIllustrationServer also serves the core's illustration server interface below
            // under its own binding, and Ninject scopes singletons per binding, so the two
            // interfaces hold separate instances of the same calculation.
            Bind<IIllustrationServer>().To<CalculIllustrationServer>().InSingletonScope();
            // The core's illustration server (RunIllustrationHelper: opening a saved illustration) is the same calculation.
            Bind<FendeVan.Engine.Library.Engines.Illustration.IllustrationServer.IIllustrationServer>().To<CalculIllustrationServer>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Calcul.Interfaces.Engines.IIllustrationServer.ICommissionIllustrationServer>().To<CalculCommissionIllustrationServer>().InSingletonScope();
            // The core's DataProviders namespace is imported above, so the full name picks the
            // client's DataProvider class.
            Bind<IDataProvider>().To<Clients.Quanedor.Core.Engines.Illustration.Responses.DataProviders.DataProvider>().InSingletonScope();
            Bind<IRequest>().To<TermGroupRequest>().InSingletonScope();
            // Statistics run through three layers that each bind a type named Statistiques: data
            // access, business component and business workflow. Each interface is qualified by its
            // namespace because DataAccess.Interface and BusinessComponents.Interface are both
            // imported, and the bare name IStatistiques would be ambiguous.
            Bind<IRequeteStatistiques>().To<RequeteStatistiques>().InSingletonScope();
            Bind<DataAccess.Interface.IStatistiques>().To<DataAccess.Statistiques>().InSingletonScope();
            Bind<IAssembleurStatistiques>().To<AssembleurStatistiques>().InSingletonScope();
            Bind<BusinessComponents.Interface.IStatistiques>().To<BusinessComponents.Statistiques>().InSingletonScope();
            Bind<IStatistiquesExcel>().To<StatistiquesExcel>().InSingletonScope();
            Bind<IListeStatutFumeur>().To<ListeStatutFumeur>().InSingletonScope();
            Bind<BusinessWorkflow.Interface.IStatistiques>().To<BusinessWorkflow.Statistiques>().InSingletonScope();
            Bind<BusinessWorkflow.Interface.IConcept>().To<BusinessWorkflow.Concepts>().InSingletonScope();
            Bind<ITableauResultat>().To<TableauResultat>().InSingletonScope();
            Bind<IAssembleurTableauResultat>().To<AssembleurTableauResultat>().InSingletonScope();
            Bind<ISaisirCriteresExternesModel>().To<SaisirCriteresExternesModel>().InSingletonScope();
            Bind<IAjouterGarantieBC>().To<AjouterGarantieBC>().InSingletonScope();
            Bind<ISupprimerGarantieBC>().To<SupprimerGarantieBC>().InSingletonScope();
            Bind<IModifierGarantieBC>().To<ModifierGarantieBC>().InSingletonScope();
            Bind<IRenseignementsProfessionnels>().To<BusinessComponents.RenseignementsProfessionnels>().InSingletonScope();
            Bind<IEntiteAutorisation>().To<EntiteAutorisation>().InSingletonScope();
            // IPolice exists in both the workflow and the component layers, and the namespace
            // prefixes keep the two bindings apart.
            Bind<BusinessWorkflow.Interface.IPolice>().To<BusinessWorkflow.Police>().InSingletonScope();
            Bind<BusinessComponents.Interface.IPolice>().To<BusinessComponents.Police>().InSingletonScope();
        }
    }
}
