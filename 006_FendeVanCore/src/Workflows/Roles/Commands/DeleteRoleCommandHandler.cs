/*
 * Deletes a role by id. If the role has permission links or agent-role links, each set is removed
 * first through its own mediator command. The role row itself is deleted only if neither removal
 * reported an exception. A role that cannot be found yields an error message and no changes, and
 * on success the roles cache is invalidated.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.AgentRoles.Commands;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.RolePermissions.Commands;
using FendeVan.Core.Workflows.Roles.Commands;
using FendeVan.Core.Workflows.Roles.Queries.Helpers;
using Z.EntityFramework.Plus;
using ShortBus;

namespace FendeVan.Core.Workflows.Roles.Commands
{
    [Bind]
    public class DeleteRoleCommandHandler : IAsyncRequestHandler<DeleteRoleCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IRolesCachingHelper _rolesCachingHelper;

        public DeleteRoleCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IRolesCachingHelper rolesCachingHelper)
        {
            _dbContextFactory = dbContextFactory;
            _rolesCachingHelper = rolesCachingHelper;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteRoleCommand command)
        {
            var commandResponse = new CommandResponse();
            var dbContext = _dbContextFactory.Get(SchemaName.Core);

            // An unknown id returns early with an error message, before any link is touched.
            var roleToDelete = await dbContext.Roles.FirstOrDefaultAsync(c => c.RoleId == command.RoleId);
            if (roleToDelete == null)
            {
                commandResponse.Messages.Add(new Message("ErrorDeletingRole", MessageSeverity.Error, "CannotFindRoleToDelete"));
                return commandResponse;
            }

            // RolePermissions and AgentRoles are read as navigation collections of the loaded
            // role. The permission ids are copied into a list before being handed to the delete
            // command.
            if (roleToDelete.RolePermissions.Any())
            {
                //delete rolePermissions
                var permissionIds = roleToDelete.RolePermissions.Select(rp => rp.PermissionId).ToList();

                var deleteResponse = await _mediator.RequestAsync(new DeleteRolePermissionsCommand
                {
                    RoleId = roleToDelete.RoleId,
                    PermissionIds = permissionIds
                });

                if (deleteResponse.HasException())
                {
                    commandResponse.Messages.Add(new Message("ErrorDeletingRolePermissions", MessageSeverity.Error, "EncounteredExceptionDeletingRolePermissions"));
                }
            }

            // Agent-role removal runs even if permission removal already failed, so both errors
            // can appear in one response.
            if (roleToDelete.AgentRoles.Any())
            {
                var deleteResponse = await _mediator.RequestAsync(new DeleteAgentRolesFromRoleCommand()
                {
                    RoleId = roleToDelete.RoleId
                });

                if (deleteResponse.HasException())
                {
                    commandResponse.Messages.Add(new Message("ErrorDeletingAgentRoles", MessageSeverity.Error, "EncounteredExceptionDeletingAgentRoles"));
                }
            }

            // Any error message skips the role delete. If the permission links were removed but
            // agent-role removal failed, the role remains with no permissions.
            if (!commandResponse.Messages.ContainsMessageSeverity(MessageSeverity.Error))
            {
                // DeleteAsync from Z.EntityFramework.Plus issues the delete directly in the
                // database rather than through the change tracker, so the save that follows is not
                // what removes the row.
                await dbContext.Roles.Where(r => r.RoleId == roleToDelete.RoleId).DeleteAsync();
                await dbContext.SaveChangesAsync();
                // The cache is left alone on the error path, since no role was removed there.
                _rolesCachingHelper.Invalidate();
            }
            return commandResponse;
        }
    }
}
