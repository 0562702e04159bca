/*
 * Loads every admin user and maps each one into a UserAdminInformation, converting last-connection
 * times to server local time. An empty table is treated as an error: the response gets an error
 * message, and its list is not assigned by this handler.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.UserAdmins.Common;
using FendeVan.Core.Workflows.UserAdmins.Queries;
using ShortBus;

namespace FendeVan.Core.Workflows.UserAdmins.Queries
{

    [Bind]
    public class UserAdminsQueryHandler : IAsyncRequestHandler<UserAdminsQuery, UserAdminsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public UserAdminsQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<UserAdminsQueryResponse> HandleAsync(UserAdminsQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Core);
            var queryResponse = new UserAdminsQueryResponse();

            // The whole table is loaded, with no filter or paging, before mapping.
            var userAdminsDb = await dbContext.UserAdmins.ToListAsync();

            // Callers see "no admin users exist" only as this UserAdminNotFound error message, not
            // as an empty list.
            if (!userAdminsDb.Any())
            {
                queryResponse.Messages.Add(new Message("ErrorUserAdminQuery", MessageSeverity.Error, "UserAdminNotFound"));
                return queryResponse;
            }

            // Mapping runs in memory after ToListAsync, so ToLocalTime is applied per row in .NET
            // rather than translated to SQL. The hash is included, as in the single-user query.
            queryResponse.UserAdminsInformation = userAdminsDb.Select(ua => new UserAdminInformation
            {
                UserId = ua.UserId,
                UserName = ua.Username,
                Hash = ua.Hash,
                Email = ua.Email,
                LastConnection = ua.LastConnection?.ToLocalTime(),
                Lock = ua.Lock,
                ViewOnly = ua.ViewOnly,
                ConnectionTries = ua.ConnectionTries,
                DateAdded = ua.DateAdded
            }).ToList();

            return queryResponse;
        }
    }
}
