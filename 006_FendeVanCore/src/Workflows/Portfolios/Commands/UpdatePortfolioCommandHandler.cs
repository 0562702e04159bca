/*
 * Updates one field of an existing portfolio, chosen by the command's field name. The handler
 * loads the portfolio from the IE schema context, resolves a field updater from the kernel keyed
 * by the field name, lets it change the entity, and then saves the context. A missing portfolio
 * returns an error message without saving. An unknown field name is not an error: nothing is
 * changed, but the save still runs.
 */
using System.Threading.Tasks;
using System.Data.Entity;
using System.Data.Entity.SqlServer;

using ShortBus;

using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Portfolios.Commands.Updaters;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Shared.Workflows.Common.Information;
using FendeVan.Core.Workflows.Common.Responses;
using Constants = FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
	[Shared.Infrastructure.Ninject.BindingDefinitions.Bind]
	public class UpdatePortfolioCommandHandler : IAsyncRequestHandler<UpdatePortfolioCommand, CommandResponse>
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IFendeVanKernel _fendeVanKernel;

		public UpdatePortfolioCommandHandler(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel)
		{
			_dbContextFactory = dbContextFactory;
			_fendeVanKernel = fendeVanKernel;
		}

		[Logging]
		public virtual async Task<CommandResponse> HandleAsync(UpdatePortfolioCommand command)
		{
			var dbContext = _dbContextFactory.Get(Constants.SchemaName.IE);
			// The lookup uses the base command's EntityId, not the PortfolioId property declared
			// on UpdatePortfolioCommand.
			var portfolio = await dbContext.Portfolios.FirstOrDefaultAsync(p => p.PortfolioId == command.EntityId);

			var response = new CommandResponse();

			if (portfolio == null)
			{
				response.Messages.Add(new Message("ErrorUpdatingPortfolio", MessageSeverity.Error,
					"PortfolioEntityNotFound"));
				return response;
			}

			var baseUpdaterInformation = new BaseUpdaterInformation();

			// TryGet returns null when no updater is bound under this name, so an unrecognised
			// field is silently skipped.
			var portfolioFieldUpdater = _fendeVanKernel.TryGet<IPortfolioFieldUpdater>(command.FieldName);
			if (portfolioFieldUpdater != null)
			{
				await portfolioFieldUpdater.Update(command, portfolio, dbContext, baseUpdaterInformation);
			}

			// The save runs whether or not an updater ran; the updater only changes the tracked
			// entity and does not save it.
			await dbContext.SaveChangesAsync(false);

			return response;
		}
	}
}
