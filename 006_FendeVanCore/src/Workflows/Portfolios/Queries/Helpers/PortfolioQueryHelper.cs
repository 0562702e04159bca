using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Portfolios.Queries.Helpers
{
    /// <summary>
    /// Detects unsaved case changes by comparing the working database with the snapshot store.
    /// </summary>
    [Bind]
    public class PortfolioQueryHelper : IPortfolioQueryHelper
    {
        private readonly IFendeVanDbContextFactory _dbFactory;
        public PortfolioQueryHelper(IFendeVanDbContextFactory dbFactory)
        {
            _dbFactory = dbFactory;
        }

        /// <summary>
        /// Determines if the current portfolio has been modified since the last save, based on the modified dates of the portfolio records
        /// in the SQL database. This is a faster and more efficient check that not checking all applicable domain entities.
        /// </summary>
        public async Task<bool> CaseIsDirtyAsync(int portfolioId)
        {
            // Both contexts come from the factory; the check reads the two stores separately.
            var context = _dbFactory.Get(SchemaName.Default);
            var snapshotDbContext = _dbFactory.Get<ISnapshotDbContext>();

            // A missing portfolio gives the default ModifiedDate, so a case that exists only in
            // the working store counts as dirty.
            var commonCaseModifiedDate = await context.Portfolios.Where(c => c.PortfolioId == portfolioId).Select(c => c.ModifiedDate).FirstOrDefaultAsync();
            var snapshotModifiedDate = await snapshotDbContext.Portfolios.Where(c => c.PortfolioId == portfolioId).Select(c => c.ModifiedDate).FirstOrDefaultAsync();

            // Only a strictly newer working date counts as dirty; equal dates mean the case is
            // saved.
            return commonCaseModifiedDate > snapshotModifiedDate;
        }

        /// <summary>
        /// Synchronous twin of CaseIsDirtyAsync, with the same rules.
        /// </summary>
        public bool CaseIsDirty(int portfolioId)
        {
            var context = _dbFactory.Get(SchemaName.Default);
            var snapshotDbContext = _dbFactory.Get<ISnapshotDbContext>();

            var commonCaseModifiedDate = context.Portfolios.Where(c => c.PortfolioId == portfolioId).Select(c => c.ModifiedDate).FirstOrDefault();
            var snapshotModifiedDate = snapshotDbContext.Portfolios.Where(c => c.PortfolioId == portfolioId).Select(c => c.ModifiedDate).FirstOrDefault();

            return commonCaseModifiedDate > snapshotModifiedDate;
        }
    }
}
