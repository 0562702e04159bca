/*
 * Stamps a portfolio's ModifiedDate with the current UTC time, in both sync and async forms.
 * Callers may pass their own context. When they pass null, a context for the dbo schema is taken
 * from the factory. The write is a Z.EntityFramework.Plus batch update that sets only ModifiedDate
 * on rows matching the id.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    using FendeVan.Core.Models;
    using System;

    [Bind]
    public class PortfolioModifiedDateUpdateHelper : IPortfolioModifiedDateUpdateHelper, IPortfolioModifiedDateHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDateTimeHelper _dateTimeHelper;

        public PortfolioModifiedDateUpdateHelper(
            IFendeVanDbContextFactory dbContextFactory,
            IDateTimeHelper dateTimeHelper)
        {
            _dbContextFactory = dbContextFactory;
            _dateTimeHelper = dateTimeHelper;
        }

        /// <summary>
        /// A null context falls back to the dbo-schema overload. For example, UpdateModifiedDate(7,
        /// null) ends up as DoWork(7, dbo context).
        /// </summary>
        public void UpdateModifiedDate(
            int portfolioId,
            IFendeVanDbContext inputDbContext)
        {
            if (inputDbContext == null)
            {
                UpdateModifiedDate(portfolioId);
            }
            else
            {
                DoWork(portfolioId, inputDbContext);
            }
        }

        /// <summary>
        /// Async twin of the method above, with the same null fallback to the dbo schema.
        /// </summary>
        public async Task UpdateModifiedDateAsync(
            int portfolioId,
            IFendeVanDbContext inputDbContext)
        {
            if (inputDbContext == null)
            {
                await UpdateModifiedDateAsync(portfolioId);
            }
            else
            {
                await DoWorkAsync(portfolioId, inputDbContext);
            }
        }

        public void UpdateModifiedDate(int portfolioId)
        {
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.dbo);
            DoWork(portfolioId, dbContext);
        }

        public async Task UpdateModifiedDateAsync(int portfolioId)
        {
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.dbo);
            await DoWorkAsync(portfolioId, dbContext);
        }

        /// <summary>
        /// Takes the base context type, so it accepts both caller-supplied contexts and
        /// factory-built ones.
        /// </summary>
        private void DoWork(
            int portfolioId,
            IFendeVanBaseDbContext dbContext)
        {
            // The time is read once into a local, so the update writes a fixed value.
            DateTime utcNow = _dateTimeHelper.GetUtcNow();

            var query = dbContext.Portfolios.Where(x => x.PortfolioId == portfolioId);
            // The batch update runs in the database right away, without loading the entity or
            // calling SaveChanges. An id with no matching row updates nothing.
            query.Update(x => new Portfolio
            {
                ModifiedDate = utcNow
            });
        }

        private async Task DoWorkAsync(
            int portfolioId,
            IFendeVanBaseDbContext dbContext)
        {
            DateTime utcNow = _dateTimeHelper.GetUtcNow();

            var query = dbContext.Portfolios.Where(x => x.PortfolioId == portfolioId);
            // Async form of the same single-column batch update.
            await query.UpdateAsync(x => new Portfolio
            {
                ModifiedDate = utcNow
            });
        }
    }
}
