/*
 * Looks up a single admin user by id, or by user name when no id is given, and maps the row into a
 * UserAdminInformation response. The same lookup is offered twice: as async HandleAsync and as
 * blocking Handle, with identical branches and mapping. A change to one must be mirrored in the
 * other. When neither key is supplied or no row matches, the response holds a placeholder with
 * UserId 0 and an error message instead of null.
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
    public class UserAdminQueryHandler : IAsyncRequestHandler<UserAdminQuery, UserAdminQueryResponse>,
                                  IRequestHandler<UserAdminQuery, UserAdminQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public UserAdminQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<UserAdminQueryResponse> HandleAsync(UserAdminQuery query)
        {
            var dbContext= _dbContextFactory.Get(SchemaName.Core);
            var queryResponse = new UserAdminQueryResponse();

            UserAdmin userAdmin = null;
            // UserId takes precedence, and UserName is ignored when both are set. With no id and a
            // null or empty name, no query runs and the not-found branch is taken.
            if (query.UserId != null)
            {
                userAdmin = await dbContext.UserAdmins.FirstOrDefaultAsync(i => i.UserId == query.UserId);
            }
            else if (!string.IsNullOrEmpty(query.UserName))
            {
                userAdmin = await dbContext.UserAdmins.FirstOrDefaultAsync(i => i.Username == query.UserName);
            }

            if (userAdmin == null)
            {
                // A UserId of 0 marks the not-found case, so callers reading UserAdminInformation
                // get an object rather than null.
                queryResponse.UserAdminInformation = new UserAdminInformation
                {
                    UserId = 0 
                };
                queryResponse.Messages.Add(new Message("ErrorUserAdminQueryAsync", MessageSeverity.Error, "UserAdminNotFound"));
                return queryResponse;
            }

            // The stored hash is copied into the response. LastConnection is converted to server
            // local time with ToLocalTime, while DateAdded is passed through unchanged.
            queryResponse.UserAdminInformation = new UserAdminInformation
            {
                UserId = userAdmin.UserId,
                UserName = userAdmin.Username,
                Hash = userAdmin.Hash,
                Email = userAdmin.Email,
                LastConnection = userAdmin.LastConnection?.ToLocalTime(),
                Lock = userAdmin.Lock,
                ViewOnly = userAdmin.ViewOnly,
                ConnectionTries = userAdmin.ConnectionTries,
                DateAdded = userAdmin.DateAdded
            };           

            return queryResponse;
        }

        [Logging]
        public virtual UserAdminQueryResponse Handle(UserAdminQuery query)
		{
			// This is the blocking counterpart of HandleAsync, using FirstOrDefault. When the user
			// is not found it reports the same message code, ErrorUserAdminQueryAsync.
			var dbContext = _dbContextFactory.Get(SchemaName.Core);
			var queryResponse = new UserAdminQueryResponse();

			UserAdmin userAdmin = null;
			if (query.UserId != null)
			{
				userAdmin = dbContext.UserAdmins.FirstOrDefault(i => i.UserId == query.UserId);
			}
			else if (!string.IsNullOrEmpty(query.UserName))
			{
				userAdmin = dbContext.UserAdmins.FirstOrDefault(i => i.Username == query.UserName);
			}

			if (userAdmin == null)
			{
				queryResponse.UserAdminInformation = new UserAdminInformation
				{
					UserId = 0
				};
				queryResponse.Messages.Add(new Message("ErrorUserAdminQueryAsync", MessageSeverity.Error, "UserAdminNotFound"));
				return queryResponse;
			}

			queryResponse.UserAdminInformation = new UserAdminInformation
			{
				UserId = userAdmin.UserId,
				UserName = userAdmin.Username,
				Hash = userAdmin.Hash,
				Email = userAdmin.Email,
				LastConnection = userAdmin.LastConnection?.ToLocalTime(),
				Lock = userAdmin.Lock,
				ViewOnly = userAdmin.ViewOnly,
				ConnectionTries = userAdmin.ConnectionTries,
				DateAdded = userAdmin.DateAdded
			};

			return queryResponse;
		}
    }
}
