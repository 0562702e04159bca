/*
 * Chooses which database context serves a given portfolio schema. Illustration, Laferriere and
 * Snapshot share the snapshot context, and CaseTemplate gets its own context. Every other schema
 * falls back to the context for the IE schema.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using Constants = FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
	[Shared.Infrastructure.Ninject.BindingDefinitions.Bind]

	public class PortfolioHelper : IPortfolioHelper
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;

		public PortfolioHelper(IFendeVanDbContextFactory dbContextFactory)
		{
			_dbContextFactory = dbContextFactory;
		}

		public IFendeVanDbContext GetFendeVanPortfolioDbContext(Constants.SchemaName schema)
		{
			switch (schema)
			{
				// These three schemas share one case and all resolve to ISnapshotDbContext.
				case Constants.SchemaName.Illustration:
				case Constants.SchemaName.Laferriere:
				case Constants.SchemaName.Snapshot:
					return _dbContextFactory.Get<ISnapshotDbContext>();
				case Constants.SchemaName.CaseTemplate:
					return _dbContextFactory.Get<ICaseTemplateDbContext>();
				// Any schema not listed above, including IE itself, gets the IE context rather
				// than an error.
				default:
					return _dbContextFactory.Get(Constants.SchemaName.IE);
			}
		}
	}
}
