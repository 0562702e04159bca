/*
 * Adds one role-permission row per permission id in the command, each tied to the command's single
 * role, and commits them together with one save at the end.
 */
using ShortBus;
using System;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.RolePermissions.Commands;

namespace FendeVan.Core.Workflows.RolePermissions.Commands
{
    [Bind()]
    public class CreateRolePermissionsCommandHandler : IAsyncRequestHandler<CreateRolePermissionsCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public CreateRolePermissionsCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            this._dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(CreateRolePermissionsCommand command)
        {
            var context = _dbContextFactory.Get();

            // An empty PermissionIds list adds nothing, and the save below then has no rows to
            // write.
            foreach (var permissionId in command.PermissionIds)
            {
                context.RolePermissions.Add(new RolePermission
                {
                    RoleId = command.RoleId,
                    PermissionId = permissionId
                });
            }

            // Rows are only queued by Add; nothing reaches the database until this call commits
            // them all at once.
            await context.SaveChangesAsync();

            return new CommandResponse();
        }
    }
}
