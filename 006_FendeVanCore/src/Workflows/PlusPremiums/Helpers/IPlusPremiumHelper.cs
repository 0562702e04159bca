using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.PlusPremiums.Information;

namespace FendeVan.Core.Workflows.PlusPremiums.Helpers
{
    /// <summary>
    /// Plus Premium lifecycle and amount limits for a policy.
    /// </summary>
    public interface IPlusPremiumHelper
    {
        /// <summary>
        /// Each method that takes an optional dbContext accepts null, in which case the
        /// implementation supplies its own context. Pass the caller's context to keep changes in
        /// one unit of work.
        /// </summary>
        Task<PlusPremiumInformation> GetPlusPremiumInformation(int policyId, IFendeVanDbContext dbContext = null);
        /// <summary>
        /// Creates the Plus Premium for the policy. Pair it with DeletePolicy-side cleanup through
        /// DeletePlusPremium.
        /// </summary>
        Task CreatePlusPremium(int policyId, IFendeVanDbContext dbContext = null);
        /// <summary>
        /// Removes the Plus Premium for the policy.
        /// </summary>
        Task DeletePlusPremium(int policyId, IFendeVanDbContext dbContext = null);

        /// <summary>
        /// Gets the Plus Premium minimum amountbased on the frequency using configurations defined in the <see cref="PlusPremiumConfiguration"/>
        /// </summary>
        /// <param name="frequency"></param>
        /// <returns></returns>
        decimal GetPlusPremiumMinAmount(TransactionFrequency frequency);


        /// <summary>
        /// Gets the Plus Premium maximum amountbased on the frequency using configurations defined in the <see cref="PlusPremiumConfiguration"/>
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="frequency"></param>
        /// <param name="illustrationLevel"></param>
        /// <returns></returns>
        Task<decimal> GetPlusPremiumMaxAmount(int policyId, TransactionFrequency frequency, string illustrationLevel = null);

        /// <summary>
        /// This method calculates the first year value for a Plus Premium
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="dbContext"></param>
        /// <param name="illustrationLevel"></param>
        /// <returns></returns>
        Task<decimal> GetFirstYearPlusPremiumAmount(int policyId, IFendeVanDbContext dbContext = null, string illustrationLevel = null);

    }
}
