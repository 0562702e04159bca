/*
 * Removes the admin record for the command's user id and saves. When no such record exists, it
 * returns a critical message without touching the database.
 */
using ShortBus;
using System;
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.UserAdmins.Commands;

namespace FendeVan.Core.Workflows.UserAdmins.Commands
{
    [Bind()]
    public class DeleteUserAdminCommandHandler : IAsyncRequestHandler<DeleteUserAdminCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public DeleteUserAdminCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteUserAdminCommand command)
        {
            CommandResponse response = new CommandResponse();

            var context = _dbContextFactory.Get();

            // If several records share the user id, only the first one found is removed.
            var userAdmin = await context.UserAdmins.FirstOrDefaultAsync(c => c.UserId == command.UserId);
            if (userAdmin == null)
            {
                // A missing record is reported through Messages, not an exception, so callers must
                // inspect the response to tell failure from success.
                response.Messages.Add(new Message("DeleteUserAdmin", MessageSeverity.Critical, "UserAdminToDeleteNotFound"));
                return response;
            }

            context.UserAdmins.Remove(userAdmin);

            // The removal is only queued until this save commits it.
            await context.SaveChangesAsync();

            return response;
        }
    }
}
