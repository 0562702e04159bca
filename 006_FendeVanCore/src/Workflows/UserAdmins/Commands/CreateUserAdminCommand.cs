/*
 * Command to create an admin user from a username, password, email and view-only flag; its
 * response extends CommandResponse with the new user's integer ID.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.UserAdmins.Commands
{
    public class CreateUserAdminCommand : IAsyncRequest<CreateUserAdminCommandResponse>
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public bool ViewOnly { get; set; }
    }

    public class CreateUserAdminCommandResponse : CommandResponse
    {
        public int UserId { get; set; }
    }
}
