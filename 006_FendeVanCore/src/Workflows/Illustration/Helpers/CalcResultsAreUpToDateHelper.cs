/*
 * Sets CalcResultsAreUpToDate on a policy and returns that same object, in async and sync forms;
 * neither method touches the database context passed in.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Illustration.Helpers
{
    [Bind]
    public class CalcResultsAreUpToDateHelper : ICalcResultsAreUpToDateHelper
    {
        public async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate,
            IFendeVanDbContext fendeVanDbContext)
        {
            // Mutates the caller's instance, so the argument and the return value are the same
            // object.
            policy.CalcResultsAreUpToDate = calcResultsAreUpToDate;
            return policy;
        }

        public Policy SetCalcResultsAreUpToDate(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext fendeVanDbContext)
        {
            policy.CalcResultsAreUpToDate = calcResultsAreUpToDate;
            return policy;
        }
    }
}
