/*
 * Sets the CalcResultsAreUpToDate flag of one policy with a single batch update, then logs and
 * reports whether exactly one row changed.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Policies.Commands.Helpers
{
    [Bind]
    public class PolicyCalcResultsAreUpToDateHelper : IPolicyCalcResultsAreUpToDateHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Logger named after this class, so its messages can be filtered by type.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public PolicyCalcResultsAreUpToDateHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// UpdateAsync from Z.EntityFramework.Plus runs the update in the database without loading
        /// the policy and returns the affected row count. Policy entities already tracked by the
        /// same context keep their old flag value in memory.
        /// </summary>
        public async Task<bool> SetAsync(int policyId, bool calcResultsAreUpToDate)
        {
            //We'll use the fastest way using RAW SQL
            var savedChanges = await _dbContextFactory.Get().Policies.Where(x => x.PolicyId == policyId).UpdateAsync(x => new Models.Policy { CalcResultsAreUpToDate = calcResultsAreUpToDate });
            // Only exactly one changed row counts as success. An unknown policyId gives 0, logs an
            // error and returns false without throwing.
            if (savedChanges == 1)
            {
                _log.DebugFormat("Updating CalcResultsAreUpToDate flag on policy {0}", policyId);
                return true;
            }
            _log.ErrorFormat("Error updating CalcResultsAreUpToDate flag on policy {0}", policyId);
            return false;
        }
    }
}
