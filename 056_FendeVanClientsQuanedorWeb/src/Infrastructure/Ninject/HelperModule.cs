/*
 * Registers the validation, adjustment, portfolio, report, chart, persistence, case transaction,
 * GUID, XML generator, PDF and summary helpers that the web's workflows take. Rebind drops every
 * binding already registered for a service before it adds its own, so the type named there is the
 * one resolved, while plain Bind only adds. Every binding is a singleton, with one instance per
 * binding per kernel.
 */
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Workflows.CaseTransactions.Helpers;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Core.Workflows.Reports.Helpers;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Engines.Illustration.Requests.Helpers;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using Ninject.Modules;
using FendeVan.Clients.Quanedor.Core.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using VALVIVIO.IPA.Core.TEMP.Engines.Persistence.Helpers;
using FendeVan.Core.Tools;
using FendeVan.Clients.Quanedor.Core.Tools;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Web.BusinessComponents;
using FendeVan.Clients.Quanedor.Web.Helper;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject
{
    public class HelperModule : NinjectModule
    {
        public override void Load()
        {
            // Rebind where the core's [Bind] on the class binds the interface too: this binding stands.
            Bind<IValidateCaseHelper>().To<ValidateCaseHelper>().InSingletonScope();
            Bind<IIPAValidationHelper>().To<IPAValidationHelper>().InSingletonScope();
            // The client's result helper, named by its full namespace, replaces any earlier
            // binding of the core's interface.
            Rebind<IValidationResultHelper>().To<Clients.Quanedor.Core.Engines.Validation.Helpers.ValidationResultHelper>().InSingletonScope();
            Bind<IIPAValidationResultHelper>().To<IPAValidationResultHelper>().InSingletonScope();
            Bind<IValidationsCommunes>().To<ValidationsCommunes>().InSingletonScope();
            Rebind<IValidationHelper>().To<ValidationHelper>().InSingletonScope();

            // The client's adjustment helper goes under the client's own interface with Bind,
            // while the next line rebinds the core's interface separately, so the two interfaces
            // resolve through distinct bindings.
            Bind<Clients.Quanedor.Core.Engines.Adjustment.Helpers.IAdjustmentHelper>().To<Clients.Quanedor.Core.Engines.Adjustment.Helpers.AdjustmentHelper>().InSingletonScope();
            Rebind<IAdjustmentHelper>().To<AdjustmentHelper>().InSingletonScope();
            Bind<IPortfolioAuthorizeHelper>().To<PortfolioAuthorizeHelper>().InSingletonScope();
            Bind<IGenerateReportHelper>().To<GenerateReportHelper>().InSingletonScope();
            // The report graphs' renderer, PhantomJS with highcharts-convert.js: the stand-in stubs/PhantomJS, which the
            // site's build puts beside the web's assembly.
            var bin = System.IO.Path.GetDirectoryName(new System.Uri(typeof(HelperModule).Assembly.CodeBase).LocalPath);
            Bind<FendeVan.Core.Engines.Charts.IHighchartsGenerator>().To<FendeVan.Core.Engines.Charts.HighchartsExecutable>().InSingletonScope()
                .WithConstructorArgument("phantomJsPath", System.IO.Path.Combine(bin, "phantomjs.exe")).WithConstructorArgument("scriptsPath", bin);
            Bind<IReportFileHelper>().To<ReportFileHelper>().InSingletonScope();
            // The persistence helper replaces any existing binding, but the mapping helper beside
            // it is only added.
            Rebind<IPersistenceHelper>().To<PersistenceHelper>().InSingletonScope();
            Bind<IPersistenceMappingHelper>().To<PersistenceMappingHelper>().InSingletonScope();
            Bind<ICaseTransactionHelper>().To<CaseTransactionHelper>().InSingletonScope();
            // The annuity amounts (the TalbeRio GetExpectedAmountQuery, GetAvailableAmountQuery).
            Bind<IAnnuityCaseTransactionHelper>().To<AnnuityCaseTransactionHelper>().InSingletonScope();
            Bind<IReportDataDocumentHelper>().To<ReportDataDocumentHelper>().InSingletonScope();
            Rebind<IGuidHelper>().To<GuidHelper>().InSingletonScope();  // the core's [Bind] binds it too
            // The core's [Bind] binds the core's generator and, inherited, the client's: the client's stands.
            Rebind<FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces.IBusinessCardXmlGenerator>().To<Clients.Quanedor.Core.Engines.Illustration.Responses.Helpers.Generators.BusinessCardXmlGeneratorEx>().InSingletonScope();
            // The reports' options are the client's (IPAReportInformation's options, the flags the report
            // stylesheets and the proposal PDFs read): the client's generator stands over the core's [Bind].
            Rebind<FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces.IReportOptionsXmlGenerator>().To<Clients.Quanedor.Core.Engines.Illustration.Responses.Helpers.Generators.ReportOptionsXmlGenerator>().InSingletonScope();

            Bind<IMergePdfTool>().To<MergePdfTool>().InSingletonScope();

            // The binding is named with the IPA product group's enum name, "IPA", so a request for
            // IPortfolioHelper that carries that name resolves to this helper.
            Bind<IPortfolioHelper>().To<PortfolioHelper>().InSingletonScope().Named(PolicyProductGroupCode.IPA.ToString());

            Bind<IMimeType>().To<MimeType>().InSingletonScope();
            Bind<ISommaireHelper>().To<SommaireHelper>().InSingletonScope();
            Bind<ITriGaranties>().To<TriGaranties>().InSingletonScope();
            Bind<IAssembleurRequeteServiceProtection>().To<Assembleurs.AssembleurRequeteServiceProtection>().InSingletonScope();
        }
    }
}
