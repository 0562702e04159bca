/*
 * Applies a partial update to the admin record for the command's user id: each field changes only
 * when the command supplies a value, and everything is committed in one save. A missing record
 * returns a critical message and saves nothing.
 */
using ShortBus;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Tools;
using FendeVan.Core.Workflows.UserAdmins.Commands;

namespace FendeVan.Core.Workflows.UserAdmins.Commands
{
    using System.Globalization;

    using FendeVan.Core.Workflows.Common.Responses;

    [Bind()]
    public class UpdateUserAdminCommandHandler : IAsyncRequestHandler<UpdateUserAdminCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public UpdateUserAdminCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(UpdateUserAdminCommand command)
        {
            CommandResponse response = new CommandResponse();

            var context = _dbContextFactory.Get();

            var userAdmin = await context.UserAdmins.FirstOrDefaultAsync(ua => ua.UserId == command.UserId);
            if (userAdmin == null)
            {
                response.Messages.Add(new Message("UpdateUserAdminError", MessageSeverity.Critical, "UserAdminToUpdateNotFound"));
                return response;
            }

            string hash;
            // A null or empty password leaves the stored hash as it is, so this path cannot clear
            // it.
            if (!string.IsNullOrEmpty(command.Password))
            {
                 // The salt is the record's DateAdded in the general short pattern under the fixed
                 // en-CA culture, so the salt text does not vary with the server's culture.
                 hash = PasswordTool.HashPassword(command.Password, userAdmin.DateAdded.ToString("g", new CultureInfo("en-CA")));
                 userAdmin.Hash = hash;    
            }
            
            if (!string.IsNullOrEmpty(command.Email))
            {
                userAdmin.Email = command.Email;    
            }

            if (command.ViewOnly != null)
            {
                userAdmin.ViewOnly = command.ViewOnly ?? false;
            }

            if (command.ConnectionTries != null)
            {
                userAdmin.ConnectionTries =  command.ConnectionTries.Value;                    
            }

            if (command.Lastconnection != null)
            {
                userAdmin.LastConnection = command.Lastconnection;
            }

            // Unlocking resets ConnectionTries to 0 after the earlier ConnectionTries step, so the
            // reset wins: ConnectionTries 3 with Lock false saves 0.
            if (command.Lock != null)
            {
                if (command.Lock == false)
                {
                    userAdmin.ConnectionTries = 0;
                }

                userAdmin.Lock = command.Lock ?? false;     
            }

            // One save commits every field set above together.
            await context.SaveChangesAsync();

            return response;
        }
    }
}
