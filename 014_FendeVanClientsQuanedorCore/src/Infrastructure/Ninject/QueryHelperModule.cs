/*
 * Registers Ninject bindings from query and caching helper interfaces to their implementations,
 * core workflow helpers first and client helpers after. Every binding is in singleton scope, so
 * the kernel makes one instance per binding and hands it to all consumers for its whole lifetime.
 * The bindings take effect only once the module is loaded into a kernel.
 */
#region Using Directives


using FendeVan.Core.Workflows.AgentRoles.Queries.Helpers;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using FendeVan.Core.Workflows.DesktopTokens.Queries.Helpers;
using FendeVan.Core.Workflows.Permissions.Helpers;
using FendeVan.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers;
using FendeVan.Core.Workflows.RolePermissions.Queries.Helpers;
using FendeVan.Core.Workflows.Roles.Queries.Helpers;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Assembleur;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries.Helpers;

using Ninject;
using Ninject.Modules;
using IAgentQueryHelper = FendeVan.Core.Workflows.Agents.Queries.Helpers.IAgentQueryHelper;

#endregion


namespace FendeVan.Clients.Quanedor.Core.Infrastructure.Ninject
{
    public class QueryHelperModule : NinjectModule
    {
        public override void Load()
        {
            // As singletons, the caching helpers bound below keep any cached state for as long as
            // the kernel lives.
            Bind<IRolePermissionsQueryHelper>().To<RolePermissionsQueryHelper>().InSingletonScope();
            Bind<IRolesQueryHelper>().To<RolesQueryHelper>().InSingletonScope();
            Bind<IAgentRolesQueryHelper>().To<AgentRolesQueryHelper>().InSingletonScope();
            // The using alias makes this the core Agents interface, not a same-named type from the
            // other imported namespaces.
            Bind<IAgentQueryHelper>().To<AgentQueryHelper>().InSingletonScope();
            Bind<IRolesCachingHelper>().To<RolesCachingHelper>().InSingletonScope();
            Bind<IPermissionsQueryHelper>().To<PermissionsQueryHelper>().InSingletonScope();
            Bind<IPermissionsCachingHelper>().To<PermissionsCachingHelper>().InSingletonScope();
            Bind<IProductPermissionsCachingHelper>().To<ProductPermissionsCachingHelper>().InSingletonScope();
            Bind<IProductPermissionsQueryHelper>().To<ProductPermissionsQueryHelper>().InSingletonScope();
            Bind<IDesktopTokenQueryHelper>().To<DesktopTokenQueryHelpers>().InSingletonScope();
            Bind<IPortfolioQueryHelper>().To<PortfolioQueryHelper>().InSingletonScope();

            //Clients
            Bind<IIPACoverageProductsQueryHelper>().To<CoverageProductsQueryHelper>().InSingletonScope();
            Bind<IIPACaseSummaryQueryHelper>().To<CaseSummaryQueryHelper>().InSingletonScope();
            // IReportInformation comes from the client Reports.Assembleur namespace, unlike the
            // query helpers, but it is also a singleton.
            Bind<IReportInformation>().To<ReportInformation>().InSingletonScope();
        }
    }
}
