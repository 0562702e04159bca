/*
 * Asynchronous command that deletes an admin user by ID, also carrying a connection ID, and is
 * answered by a plain CommandResponse.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.UserAdmins.Commands
{
    public class DeleteUserAdminCommand : IAsyncRequest<CommandResponse>
    {
        public int UserId { get; set; }
        public string ConnectionId { get; set; }
    }
}
