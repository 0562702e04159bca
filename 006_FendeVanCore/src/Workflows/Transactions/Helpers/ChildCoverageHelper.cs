/*
 * Reads and deletes the coverages whose ParentCoverageId points at a given parent, in async and
 * synchronous pairs that follow the same steps. Reads use a context from the factory. Deletions
 * take an optional caller context, fall back to the factory, and hand each child to
 * IDeleteCoverageHelper.DeleteCoverage with that same context and the child's own Policy. The
 * transaction lookups build on the child list and return the first transaction of the first child.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Coverages.Helpers;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    [Bind]
    public class ChildCoverageHelper : IChildCoverageHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDeleteCoverageHelper _deleteCoverageHelper;

        public ChildCoverageHelper(
            IFendeVanDbContextFactory dbContextFactory,
            IDeleteCoverageHelper deleteCoverageHelper
        )
        {
            _dbContextFactory = dbContextFactory;
            _deleteCoverageHelper = deleteCoverageHelper;
        }

        #region GetChildCoverages

        public async Task<List<Coverage>> GetChildCoverages(int parentCoverageId)
        {
            // The query is built against a context from the factory and runs only at ToListAsync;
            // a parent with no children gives an empty list, not null.
            var resultQuery = _dbContextFactory.Get().Coverages.Where(c => c.ParentCoverageId == parentCoverageId);

            return await resultQuery.ToListAsync();
        }

        public List<Coverage> GetChildCoveragesSync(int coverageId)
        {
            return _dbContextFactory.Get().Coverages.Where(c => c.ParentCoverageId == coverageId).ToList();
        }

        #endregion GetChildCoverages

        #region GetChildCoverageTransaction

        /// <summary>
        /// Returns null both when there are no children and when the first child has no
        /// transactions. No ordering is applied, so "first" is whichever child the query returns
        /// first.
        /// </summary>
        public async Task<Models.Transaction> GetChildCoverageTransaction(int parentCoverageId)
        {
            var childCoverages = await GetChildCoverages(parentCoverageId);

            if (!childCoverages.Any())
            {
                return null;
            }

            return childCoverages.First().Transactions.FirstOrDefault();
        }

        public Models.Transaction GetChildCoverageTransactionSync(int parentCoverageId)
        {
            var childCoverages = GetChildCoveragesSync(parentCoverageId);

            if (!childCoverages.Any())
            {
                return null;
            }

            return childCoverages.First().Transactions.FirstOrDefault();
        }

        #endregion GetChildCoverageTransaction

        #region DeleteChildCoverage

        /// <summary>
        /// Passing dbContext lets the deletes run on the caller's context alongside its other work;
        /// without one, a context from the factory is used.
        /// </summary>
        public async Task<bool> DeleteChildCoverages(int parentCoverageId, IFendeVanDbContext dbContext = null)
        {
            if (dbContext == null)
            {
                dbContext = _dbContextFactory.Get();
            }

            // Children are loaded into a list before the loop, so no deletion runs while the query
            // is still being enumerated.
            var coverages = await dbContext.Coverages.Where(c => c.ParentCoverageId == parentCoverageId).ToListAsync();

            foreach (var coverage in coverages)
            {
                // Each delete gets the same context and the child's own Policy, so all children of
                // one parent are removed through one context.
                await _deleteCoverageHelper.DeleteCoverage(dbContext, coverage, coverage.Policy);
            }

            // True comes back once every child has gone through DeleteCoverage, including when
            // there were none; its results are not inspected, and an exception from any delete
            // propagates instead.
            return true;
        }

        public bool DeleteChildCoveragesSync(int parentCoverageId, IFendeVanDbContext dbContext = null)
        {
            if (dbContext == null)
            {
                dbContext = _dbContextFactory.Get();
            }

            var coverages = dbContext.Coverages.Where(c => c.ParentCoverageId == parentCoverageId).ToList();

            foreach (var coverage in coverages)
            {
                // Each DeleteCoverage is waited on before the next starts; its result is not checked here.
                _deleteCoverageHelper.DeleteCoverage(dbContext, coverage, coverage.Policy).GetAwaiter().GetResult();
            }

            return true;
        }

        #endregion DeleteChildCoverage
    }
}
