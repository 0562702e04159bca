/*
 * Command to update the admin user with the given ID; the nullable flags, counter and date can
 * stay null when a request does not set them, and the answer is a plain CommandResponse.
 */
using System;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.UserAdmins.Commands
{
    public class UpdateUserAdminCommand : IAsyncRequest<CommandResponse>
    {
        public int UserId { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public bool? ViewOnly { get; set; }
        public bool? Lock { get; set; }
        public int? ConnectionTries { get; set; }
        public DateTime? Lastconnection { get; set; }
    }
}
