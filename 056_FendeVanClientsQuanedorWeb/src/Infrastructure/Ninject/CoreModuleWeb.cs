using FendeVan.Clients.Quanedor.Web.Repositories.Services;
using FendeVan.Core.Engines.Configuration;
using FendeVan.Core.Engines.Configuration.Sections;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.ReportingServices;
using Ninject.Modules;
using System;
using System.Configuration;
using VALVIVIO.IPA.Service.Rapport;
using LocalReportService = VALVIVIO.IPA.Service.Rapport.LocalReportService;  // 063 holds classes of the same names; the Quanedor web runs 051's
using RemoteReportService = VALVIVIO.IPA.Service.Rapport.RemoteReportService;
using HttpContextCurrentInformationService = FendeVan.Clients.Quanedor.Web.Repositories.Services.HttpContextCurrentInformationService;  // the web's own, over the core's of the same name
using FendeVan.Core.Repositories;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.PolicyProducts.Managers;
using System.IO;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject
{
    public class CoreModuleWeb : NinjectModule
    {
        public override void Load()
        {
            SetupPolicyProductManagerCoreBindings();
            SetupPolicyProductConfigurationCoreBindings();
            // One instance for the whole application, so it has to read the current HTTP context
            // on each call rather than hold it.
            Bind<ICurrentInformationService>().To<HttpContextCurrentInformationService>().InSingletonScope();
            // The contexts the factory hands out, as the desktop's DbContextModule binds them, a new
            // one each time; the web's contexts take the connection strings of their names.
            Bind<ICommonDbContext>().To<Models.DatabaseContext.IPAFendeVanDbContext>();
            Bind<ISnapshotDbContext>().To<Models.DatabaseContext.IPASnapshotDbContext>();
            // Stays false when the DesktopMode setting is missing or does not parse, which selects
            // the remote report service and never the local user context.
            bool desktopModeActive;
            // The parse result is ignored; an unparseable value such as "yes" counts the same as
            // false.
            bool.TryParse(ConfigurationManager.AppSettings["DesktopMode"], out desktopModeActive);
            if (desktopModeActive)
            {
                Bind<IReportService>().To<LocalReportService>().InSingletonScope();
            }
            else
            {
                Bind<IReportService>().To<RemoteReportService>().InSingletonScope();
            }
            // DevMode is compared case-insensitively to "true", while DesktopMode goes through
            // bool.TryParse, so the two settings accept different spellings.
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["DevMode"]) && ConfigurationManager.AppSettings["DevMode"].Equals("true", StringComparison.InvariantCultureIgnoreCase))
            {
                // Desktop mode takes precedence: the local user context is bound whether or not
                // DevMode is on, and DevMode only matters for the non-desktop case.
                if (desktopModeActive)
                {
                    Bind<IContexteUtilisateur>().To<ContexteUtilisateurLocal>().InSingletonScope();
                }
                else
                {
                    Bind<IContexteUtilisateur>().To<ContexteUtilisateurDev>().InSingletonScope();
                }
            }
            else
            {
                if (desktopModeActive)
                {
                    Bind<IContexteUtilisateur>().To<ContexteUtilisateurLocal>().InSingletonScope();
                }
                else
                {
                    Bind<IContexteUtilisateur>().To<ContexteUtilisateur>().InSingletonScope();
                }
            }
        }

        /// <summary>
        /// The product managers' factory (as the desktop's CoreModule binds it), the managers, and the policy
        /// products they and the services read: the ACORD 201 files of App_Data\PolicyProducts.
        /// </summary>
        private void SetupPolicyProductManagerCoreBindings()
        {
            Bind<IPolicyProductManagerFactory>().To<PolicyProductManagerFactory>().InSingletonScope();
            Bind<FendeVan.Core.Workflows.PolicyProducts.Managers.Transactions.ITransactionProductManager>().To<FendeVan.Core.Workflows.PolicyProducts.Managers.Transactions.TransactionProductManager>().InSingletonScope();
            Bind<FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts.ICovOptionProductManager>().To<FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts.CovOptionProductManager>().InSingletonScope();
            Bind<FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts.ICoverageProductManager>().To<FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts.CoverageProductManager>().InSingletonScope();
            Bind<FendeVan.Core.Workflows.PolicyProducts.Managers.CostOfInsurance.ICostOfInsuranceManager>().To<FendeVan.Core.Workflows.PolicyProducts.Managers.CostOfInsurance.CostOfInsuranceManager>().InSingletonScope();
            // The annuity product manager (the graphs, the annuity transactions), the core's only one.
            Bind<FendeVan.Core.Workflows.PolicyProducts.Managers.ProductGroups.IPolicyAnnuityProductManager>().To<FendeVan.Core.Workflows.PolicyProducts.Managers.ProductGroups.TalbeRioPolicyProductManager>().InSingletonScope();
            Bind<IPolicyProductsRepository>().To<PolicyProductsFromXmlFilesRepository>().InSingletonScope().WithConstructorArgument("filesPath", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "PolicyProducts"));
            // The files are read as the Quanedor products they are: the web's factory finds the IPA
            // models, and the coverage, cov option and underwriting class products take the IPA
            // extensions (under the names AcordFactory asks; the policy product's is NinjectWebCommon's).
            Bind<FendeVan.Core.Repositories.Factory.IAcordFactory>().To<Repositories.Factory.AcordFactory>();
            Bind<FendeVan.Core.Models.ACORD2.IOLifEExtension>().To<FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions.IPACoverageProductOLifEExtension>().Named("CoverageProduct");
            Bind<FendeVan.Core.Models.ACORD2.IOLifEExtension>().To<FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions.IPACovOptionOLifEExtension>().Named("CovOptionProduct");
            Bind<FendeVan.Core.Models.ACORD2.IOLifEExtension>().To<VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions.IPAUnderwritingClassProductOLifEExtension>().Named("UnderwritingClassProduct");
        }

        private void SetupPolicyProductConfigurationCoreBindings()
        {
            // Each configuration section is bound against the generic interface closed over its
            // own model type, so consumers ask for a specific closed type.
            Bind<IPolicyProductConfiguration<CaseTransactionConfiguration>>().To<CaseTransactionConfigurationSection>().InSingletonScope();
            Bind<IPolicyProductConfiguration<CoverageConfiguration>>().To<CoverageConfigurationSection>().InSingletonScope();
            Bind<IPolicyProductConfiguration<InsuredConfiguration>>().To<InsuredConfigurationSection>().InSingletonScope();
            Bind<IPolicyProductConfigurationFactory>().To<PolicyProductConfigurationFactory>().InSingletonScope();
        }
    }
}
