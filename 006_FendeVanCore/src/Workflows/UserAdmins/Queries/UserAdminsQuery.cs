/*
 * Asynchronous query with no parameters whose response extends QueryResponse with a list of
 * UserAdminInformation entries.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.UserAdmins.Common;
using ShortBus;


namespace FendeVan.Core.Workflows.UserAdmins.Queries
{
    public class UserAdminsQuery : IAsyncRequest<UserAdminsQueryResponse>
    {
    }

    public class UserAdminsQueryResponse : QueryResponse
    {
        public List<UserAdminInformation> UserAdminsInformation { get; set; }
    }
}
