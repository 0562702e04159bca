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
        /// Binds nothing; calling it has no effect on the kernel.
        /// </summary>
        private void SetupPolicyProductManagerCoreBindings()
        {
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
