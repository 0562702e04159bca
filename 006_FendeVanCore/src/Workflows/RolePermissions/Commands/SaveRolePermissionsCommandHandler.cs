/*
 * Replaces the set of permissions held by one role with the set named in the command. The handler
 * loads the role's current permission rows and resolves the requested names to permission ids
 * through a mediator query. It then works out which ids to remove and which to add, and sends a
 * delete command and a create command for just those differences. After both steps it saves the
 * context and invalidates the roles cache, so later role lookups do not use the old permissions.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Permissions.Queries;
using FendeVan.Core.Workflows.Roles.Commands;
using FendeVan.Core.Workflows.Roles.Queries.Helpers;
using FendeVan.Core.Workflows.RolePermissions.Commands;
using ShortBus;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Infrastructure.Interceptors;

namespace FendeVan.Core.Workflows.RolePermissions.Commands
{
    [Bind]
    public class SaveRolePermissionsCommandHandler : IAsyncRequestHandler<SaveRolePermissionsCommand, SaveRolePermissionsCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IRolesCachingHelper _rolesCachingHelper;

        public SaveRolePermissionsCommandHandler(IFendeVanDbContextFactory dbContextFactory,
                                                 IMediator mediator,
                                                 IRolesCachingHelper rolesCachingHelper)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _rolesCachingHelper = rolesCachingHelper;
        }

        [Logging]
        public virtual async Task<SaveRolePermissionsCommandResponse> HandleAsync(SaveRolePermissionsCommand command)
        {
            var response = new SaveRolePermissionsCommandResponse();
            var dbContext = _dbContextFactory.Get();

            // Only the PermissionId of these rows is used below, to compare the stored set with
            // the requested one.
            var rolePermissions = await dbContext.RolePermissions.Where(rp => rp.RoleId == command.RoleId).ToListAsync();
            var roleName = await dbContext.Roles.Where(x => x.RoleId == command.RoleId).Select(x => x.Name).FirstOrDefaultAsync();
            var permissionsFromNamesResponse = _mediator.Request(new PermissionsFromNamesQuery
                                                                                {
                                                                                    PermissionNames = command.PermissionNames
                                                                                });
            // A failed lookup adds a message and returns without changing the stored permissions.
            if (permissionsFromNamesResponse.HasException())
            {
                response.Messages.Add(new Message("ErrorReadingPermissions", MessageSeverity.Error));
                return response;
            }

            // If the lookup returns null or no permissions, permissionIds stays empty, so every
            // permission the role currently has is scheduled for deletion and nothing is added.
            var permissionIds = new List<int>();
            if (permissionsFromNamesResponse.Data.PermissionsInformation != null && permissionsFromNamesResponse.Data.PermissionsInformation.Any())
                permissionIds = permissionsFromNamesResponse.Data.PermissionsInformation.Select(pi => pi.PermissionId).ToList();

            // The sets are differenced in both directions, and each result has no duplicates. For
            // example, stored 1, 2, 3 and requested 2, 4 give delete 1, 3 and add 4; ids present
            // in both sets are left alone.
            var rolePermissionsToDelete = rolePermissions.Select(rp => rp.PermissionId).Except(permissionIds).ToList();
            var rolePermissionsToAdd = permissionIds.Except(rolePermissions.Select(rp => rp.PermissionId)).ToList();

            if (rolePermissionsToDelete.Any())
            {
                var deleteResponse = await _mediator.RequestAsync(new DeleteRolePermissionsCommand
                {
                    RoleId = command.RoleId,
                    PermissionIds = rolePermissionsToDelete
                });

                // A failed delete only adds an error message; the method still goes on to the
                // create step, the save and the cache invalidation.
                if (deleteResponse.HasException())
                    response.Messages.Add(new Message("ErrorDeletingRolePermissions", MessageSeverity.Error));
            }

            if (rolePermissionsToAdd.Any())
            {
                var createResponse = await _mediator.RequestAsync(new CreateRolePermissionsCommand
                                                                      {
                                                                          RoleId = command.RoleId,
                                                                          PermissionIds = rolePermissionsToAdd
                                                                      });

                // A failed create is likewise reported as a message rather than stopping the
                // method.
                if (createResponse.HasException())
                    response.Messages.Add(new Message("ErrorCreatingRolePermissions", MessageSeverity.Error));
            }

            // Invalidation follows the save, so the cache is cleared only after the changes on
            // this context are written. Both steps run even when a sub-command reported an error.
            await dbContext.SaveChangesAsync();
            _rolesCachingHelper.Invalidate();

            return response;
        }
    }
}
