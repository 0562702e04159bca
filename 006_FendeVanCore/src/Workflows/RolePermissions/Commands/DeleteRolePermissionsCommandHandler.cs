/*
 * Loads the rows linking the command's role to any of its listed permission ids, marks each for
 * removal and commits them with one save. Ids with no matching row are ignored.
 */
using ShortBus;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.RolePermissions.Commands;

namespace FendeVan.Core.Workflows.RolePermissions.Commands
{
    [Bind()]
    public class DeleteRolePermissionsCommandHandler : IAsyncRequestHandler<DeleteRolePermissionsCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public DeleteRolePermissionsCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteRolePermissionsCommand command)
        {
            var dbContext = _dbContextFactory.Get();

            // The Contains over the id list becomes a set-membership test in the query, so only
            // pairs for this role are loaded.
            var rolesToDelete = await dbContext.RolePermissions.Where(rp => command.PermissionIds.Contains(rp.PermissionId) && rp.RoleId == command.RoleId).ToListAsync();
            // When nothing matched, the save is skipped and an empty success response is still
            // returned.
            if (rolesToDelete.Any())
            {
                foreach (var rolePermission in rolesToDelete)
                {
                    dbContext.RolePermissions.Remove(rolePermission);
                }

                await dbContext.SaveChangesAsync();
            }

            return new CommandResponse();
        }
    }
}
