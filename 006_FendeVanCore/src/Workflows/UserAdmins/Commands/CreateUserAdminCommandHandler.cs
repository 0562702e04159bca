/*
 * Creates an admin user. The password is hashed together with the current UTC time formatted as
 * text. A new unlocked account with zero connection attempts and no last connection is stored,
 * that same time is recorded as its add date, and the new UserId is returned.
 */
using System.Data.Entity.Migrations;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools;
using FendeVan.Core.Workflows.UserAdmins.Commands;
using System.Globalization;
using ShortBus;

namespace FendeVan.Core.Workflows.UserAdmins.Commands
{
	[Bind]
	public class CreateUserAdminCommandHandler : IAsyncRequestHandler<CreateUserAdminCommand, CreateUserAdminCommandResponse>
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IDateTimeHelper _dateTimeHelper;

		public CreateUserAdminCommandHandler(IFendeVanDbContextFactory dbContextFactory, IDateTimeHelper dateTimeHelper)
		{
			_dbContextFactory = dbContextFactory;
			_dateTimeHelper = dateTimeHelper;
		}

		[Logging]
		public virtual async Task<CreateUserAdminCommandResponse> HandleAsync(CreateUserAdminCommand command)
		{
			var dbContext = _dbContextFactory.Get(SchemaName.Core);

			var nowInEn = _dateTimeHelper.GetUtcNow();
			// The time is formatted with the fixed en-CA culture, so the string passed to the hash
			// does not depend on the server's culture. The same instant is stored as DateAdded.
			var hash = PasswordTool.HashPassword(command.Password, nowInEn.ToString(new CultureInfo("en-CA")));
			var newUserAdmin = new UserAdmin
			{
				Username = command.Username,
				Hash = hash,
				Email = command.Email,
				ConnectionTries = 0,
				LastConnection = null,
				Lock = false,
				ViewOnly = command.ViewOnly,
                DateAdded = nowInEn
			};

			// AddOrUpdate matches on the entity key. UserId is read from newUserAdmin only after
			// the save completes.
			dbContext.UserAdmins.AddOrUpdate(newUserAdmin);
			await dbContext.SaveChangesAsync();

			return new CreateUserAdminCommandResponse
			{
				UserId = newUserAdmin.UserId
			};
		}
	}
}
