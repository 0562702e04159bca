/*
 * Query for one admin user with a nullable user ID and a user name as criteria, usable
 * synchronously or asynchronously; its response wraps a single UserAdminInformation.
 */
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.UserAdmins.Common;
using ShortBus;


namespace FendeVan.Core.Workflows.UserAdmins.Queries
{
    public class UserAdminQuery : IRequest<UserAdminQueryResponse>, IAsyncRequest<UserAdminQueryResponse>
    {
        public int? UserId { get; set; }
        public string UserName { get; set; }
    }

    public class UserAdminQueryResponse : QueryResponse
    {
        public UserAdminInformation UserAdminInformation { get; set; }
    }
}
