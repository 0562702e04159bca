/*
 * Registers the query and caching helpers for roles, agent roles, agents, permissions, product
 * permissions, desktop tokens and portfolios, each as one shared instance per kernel.
 */
using FluentValidation;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Engines.Validation.Validators;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using FendeVan.Core.Workflows.AgentRoles.Queries.Helpers;
using FendeVan.Core.Workflows.DesktopTokens.Queries.Helpers;
using FendeVan.Core.Workflows.Permissions.Helpers;
using FendeVan.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers;
using FendeVan.Core.Workflows.RolePermissions.Queries.Helpers;
using FendeVan.Core.Workflows.Roles.Queries.Helpers;
using Ninject.Modules;
using Ninject.Syntax;

namespace VALVIVIO.IPA.Desktop.Ninject
{
  public class QueryHelperModule : NinjectModule
  {
    /// <inheritdoc />
    public override void Load()
    {
      // With InSingletonScope the kernel builds each helper on first request and hands that same
      // object to every later consumer.
      Bind<IRolePermissionsQueryHelper>().To<RolePermissionsQueryHelper>().InSingletonScope();
      Bind<IRolesQueryHelper>().To<RolesQueryHelper>().InSingletonScope();
      Bind<IAgentRolesQueryHelper>().To<AgentRolesQueryHelper>().InSingletonScope();
      Bind<IAgentQueryHelper>().To<AgentQueryHelper>().InSingletonScope();
      // Because the caching helpers are singletons, whatever they hold lives as long as the kernel
      // and is seen by every consumer.
      Bind<IRolesCachingHelper>().To<RolesCachingHelper>().InSingletonScope();
      Bind<IPermissionsQueryHelper>().To<PermissionsQueryHelper>().InSingletonScope();
      Bind<IPermissionsCachingHelper>().To<PermissionsCachingHelper>().InSingletonScope();
      // Product permissions get both a caching helper and a query helper, bound separately as
      // roles and permissions are above.
      Bind<IProductPermissionsCachingHelper>().To<ProductPermissionsCachingHelper>().InSingletonScope();
      Bind<IProductPermissionsQueryHelper>().To<ProductPermissionsQueryHelper>().InSingletonScope();
      Bind<IDesktopTokenQueryHelper>().To<DesktopTokenQueryHelpers>().InSingletonScope();
      Bind<IPortfolioQueryHelper>().To<PortfolioQueryHelper>().InSingletonScope();
    }
  }
}
