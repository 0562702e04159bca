/*
 * Creates a role and saves it so its RoleId is known. It then resolves the requested permission
 * names and, when any match, links those permissions to the role through a second mediator
 * command. On that path the response carries the full role and permission lists from the caching
 * helpers, plus the new role read back from the cache. Otherwise it carries only a bare role with
 * an empty permission list. Failures of the follow-up requests become error messages, and the
 * saved role is not removed by this handler when a later step fails.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Permissions.Common;
using FendeVan.Core.Workflows.Permissions.Helpers;
using FendeVan.Core.Workflows.Permissions.Queries;
using FendeVan.Core.Workflows.RolePermissions.Commands;
using FendeVan.Core.Workflows.Roles.Commands;
using FendeVan.Core.Workflows.Roles.Common;
using FendeVan.Core.Workflows.Roles.Queries.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.Roles.Commands
{
    [Bind]
    public class CreateRoleCommandHandler : IAsyncRequestHandler<CreateRoleCommand, CreateRoleCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IPermissionsQueryHelper _permissionsQueryHelper;
        private readonly IRolesCachingHelper _rolesCachingHelper;
        private readonly IMediator _mediator;

        public CreateRoleCommandHandler(IFendeVanDbContextFactory dbContextFactory, IPermissionsQueryHelper permissionsQueryHelper, IRolesCachingHelper rolesCachingHelper, IMediator mediator)
        {
            _permissionsQueryHelper = permissionsQueryHelper;
            _rolesCachingHelper = rolesCachingHelper;
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<CreateRoleCommandResponse> HandleAsync(CreateRoleCommand command)
        {
            var commandResponse = new CreateRoleCommandResponse();
            var dbContext = _dbContextFactory.Get(SchemaName.Core);

            var newRole = new Role
            {
                Name = command.Name
            };
            
            dbContext.Roles.Add(newRole);
            
            // The save must come before the follow-up steps, because both the link command and the
            // cache lookup read newRole.RoleId after it.
            await dbContext.SaveChangesAsync();

            // This is a synchronous request inside an async method. Its response is checked with
            // HasException instead of relying on a throw.
            var permissionsQuery = _mediator.Request(new PermissionsFromNamesQuery
            {
                PermissionNames = command.PermissionsName
            });
            
            if (permissionsQuery.HasException())
            {
                // After this message, control falls through to the bare response below. The role
                // then exists with no permissions, and the caller gets an error.
                commandResponse.Messages.Add(new Message("ErrorReadingPermissions", MessageSeverity.Error));
            }
            else if (permissionsQuery.Data.PermissionsInformation != null && permissionsQuery.Data.PermissionsInformation.Any())
            {
                var newRolePermissionsCommandResponse = await _mediator.RequestAsync(new CreateRolePermissionsCommand
                {
                    RoleId = newRole.RoleId,
                    PermissionIds = permissionsQuery.Data.PermissionsInformation.Select(p => p.PermissionId).ToList()
                });
                // A link failure is recorded but does not stop the method, which still returns the
                // cached role data.
                if (newRolePermissionsCommandResponse.HasException())
                {
                    commandResponse.Messages.Add(new Message("ErrorCreatingRolePermissions", MessageSeverity.Error));
                }

                // First below needs the new role in the cached list. A cache that lacks it is
                // invalidated here, as it also is whenever the caller sets InvalidateCache.
                if (command.InvalidateCache || _rolesCachingHelper.GetRolesInformation().All(role => role.RoleId != newRole.RoleId))
                {
                    _rolesCachingHelper.Invalidate();
                }
                commandResponse.AllRoles = _rolesCachingHelper.GetRolesInformation();
                commandResponse.AllPermissions = _permissionsQueryHelper.GetAll();
                // This throws InvalidOperationException if the reloaded cache still has no role
                // with this id.
                commandResponse.RoleInformation = commandResponse.AllRoles.First(role => role.RoleId == newRole.RoleId);

                return commandResponse;
            }
            
            // Reached when the permission query failed or matched no names. Here AllRoles and
            // AllPermissions are not assigned, and the role's permission list is empty.
            commandResponse.RoleInformation = new RoleInformation
            {
                RoleId = newRole.RoleId,
                Name = command.Name,
                Permissions = new List<PermissionInformation>()
            };

            return commandResponse;
        }
    }
}
