using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    /// <summary>
    /// Per-policy insured and coverage counters. Increment and Decrement save the context, so any
    /// pending changes on a shared context are saved with them. The Get methods do not save.
    /// Counters are read from a fresh view of the policy, so values saved earlier in the same flow
    /// are reflected. Use the returned value rather than a value cached on a tracked Policy, which
    /// may be stale. When dbcontext is null the implementation supplies its own context.
    /// </summary>
    public interface IPolicyCountersHelper
    {
        /// <summary>
        /// Increments the readonly InsuredCounter by 1.
        /// This method will save the DbContext.
        /// This method is guaranteed to return the corrected updated counter even in the case where you already modified the policy and saved it before using this method.
        /// This method will be implemented with the readonly <see cref="Policy"/> 
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="dbcontext"></param>
        /// <returns></returns>
        Task<int> IncrementInsuredsCounter(int policyId, IFendeVanDbContext dbcontext = null);

        /// <summary>
        /// Decrements the readonly InsuredCounter by 1.
        /// This method will save the DbContext.
        /// This method is guaranteed to return the corrected updated counter even in the case where you already modified the policy and saved it before using this method.
        /// This method will be implemented with the readonly <see cref="Policy"/> 
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="dbcontext"></param>
        /// <returns></returns>
        Task<int> DecrementInsuredsCounter(int policyId, IFendeVanDbContext dbcontext = null);

        /// <summary>
        /// Gets the readonly InsuredCounter.
        /// This method will NOT save the DbContext.
        /// This method is guaranteed to return the corrected updated counter even in the case where you already modified the policy and saved it before using this method.
        /// This method will be implemented with the readonly <see cref="Policy"/> 
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="dbcontext"></param>
        /// <returns></returns>
        Task<int> GetInsuredsCounter(int policyId, IFendeVanDbContext dbcontext = null);

        /// <summary>
        /// Gets the readonly InsuredCounter sync.
        /// This method will NOT save the DbContext.
        /// This method is guaranteed to return the corrected updated counter even in the case where you already modified the policy and saved it before using this method.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="dbContext"></param>
        /// <returns></returns>
        int GetInsuredsCounterSync(int policyId, IFendeVanDbContext dbContext = null);


        /// <summary>
        /// Increments the readonly CoverageCounter by 1.
        /// This method will save the DbContext.
        /// This method is guaranteed to return the corrected updated counter even in the case where you already modified the policy and saved it before using this method.
        /// This method will be implemented with the readonly <see cref="Policy"/> 
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="dbcontext"></param>
        /// <returns></returns>
        Task<int> IncrementCoveragesCounter(int policyId, IFendeVanDbContext dbcontext = null);

        /// <summary>
        /// Decrements the readonly CoverageCounter by 1.
        /// This method will save the DbContext.
        /// This method is guaranteed to return the corrected updated counter even in the case where you already modified the policy and saved it before using this method.
        /// This method will be implemented with the readonly <see cref="Policy"/> 
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="dbcontext"></param>
        /// <returns></returns>
        Task<int> DecrementCoveragesCounter(int policyId, IFendeVanDbContext dbcontext = null);

        /// <summary>
        /// Gets the readonly CoverageCounter.
        /// This method will NOT save the DbContext.
        /// This method is guaranteed to return the corrected updated counter even in the case where you already modified the policy and saved it before using this method.
        /// This method will be implemented with the readonly <see cref="Policy"/> 
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="dbcontext"></param>
        /// <returns></returns>
        Task<int> GetCoveragesCounter(int policyId, IFendeVanDbContext dbcontext = null);

    }
}
