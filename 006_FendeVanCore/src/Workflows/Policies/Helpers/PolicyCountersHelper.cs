/*
 * Keeps two per-policy running counts, one for insureds and one for coverages, as string values in
 * PolicyMetadata rows found by policy id and a fixed key. Each public method takes an optional
 * database context and falls back to one from the factory, so a caller can share its own context
 * or let the helper get one. Increment creates the row at "0" on first use and then saves.
 * Decrement and the getters never create a row and return 0 when none exists.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Workflows.Policies.Helpers
{
    [Bind]
    public class PolicyCountersHelper : IPolicyCountersHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public PolicyCountersHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }


        #region Insured

        /// <summary>
        /// Reads the row, parses its Value, adds one, writes it back as a string and saves,
        /// returning the new count. For example, a missing row is added with "0" and the call
        /// returns 1, while a stored "4" is written back as "5" and the call returns 5.
        /// </summary>
        public async Task<int> IncrementInsuredsCounter(int policyId,
                                                    IFendeVanDbContext dbContext = null)
        {
            // A null context means the helper works on a context from the factory instead of the
            // caller's.
            if (dbContext == null)
            {
                dbContext = _dbContextFactory.Get();
            }

            // The lookup filters on PolicyId and Key only. Group is set when the row is created
            // but is not used to find it.
            var metadata = await dbContext.PolicyMetadata.FirstOrDefaultAsync(p => p.PolicyId == policyId
                                                                             && p.Key == "PolicyInsuredsCounter");

            if (metadata == null)
            {
                metadata = new PolicyMetadata
                                   {
                                       Type = MetadataType.System,
                                       Group = "PolicyCounters",
                                       Key = "PolicyInsuredsCounter",
                                       Value = "0",
                                       PolicyId = policyId
                                   };

                // The new row is only added to the context here. It reaches the database with the
                // SaveChangesAsync call below, already holding the incremented value.
                dbContext.PolicyMetadata.Add(metadata);
            }

            // A Value that is not an integer string makes int.Parse throw before anything is
            // saved.
            var insuredCounter = int.Parse(metadata.Value);

            insuredCounter++;

            metadata.Value = insuredCounter.ToString();

            await dbContext.SaveChangesAsync(false);

            return insuredCounter;
        }

        /// <summary>
        /// Unlike the increment, a missing row is not created: the method returns 0 and saves
        /// nothing. When the row exists, the stored number is lowered by one and saved, so a stored
        /// "3" becomes "2" and a stored "0" is written back as "-1".
        /// </summary>
        public async Task<int> DecrementInsuredsCounter(int policyId,
                                                    IFendeVanDbContext dbContext = null)
        {
            // This value stays 0 when no row matches, and that is what the caller gets back in
            // that case.
            var insuredCounter = 0;

            if (dbContext == null)
            {
                dbContext = _dbContextFactory.Get();
            }

            var metadata = await dbContext.PolicyMetadata.FirstOrDefaultAsync(p => p.PolicyId == policyId
                                                                                   && p.Key ==
                                                                                   "PolicyInsuredsCounter");

            if (metadata != null)
            {
                insuredCounter = int.Parse(metadata.Value);

                insuredCounter--;

                metadata.Value = insuredCounter.ToString();

                // Saving happens only on the path that changed the row.
                await dbContext.SaveChangesAsync(false);
            }        

            return insuredCounter;
        }

        /// <summary>
        /// Read-only: returns the stored count, or 0 when the policy has no insureds counter row
        /// yet. Nothing is added or saved.
        /// </summary>
        public async Task<int> GetInsuredsCounter(int policyId,
                                                    IFendeVanDbContext dbContext = null)
        {
            var insuredCounter = 0;

            if (dbContext == null)
            {
                dbContext = _dbContextFactory.Get();
            }

            var metadata = await dbContext.PolicyMetadata.FirstOrDefaultAsync(p => p.PolicyId == policyId
                                                                                   && p.Key ==
                                                                                   "PolicyInsuredsCounter");

            if (metadata != null)
            {
                insuredCounter = int.Parse(metadata.Value);
            }

            return insuredCounter;
        }

        /// <summary>
        /// Blocking counterpart of GetInsuredsCounter, using the synchronous FirstOrDefault query
        /// with the same key and the same 0 default.
        /// </summary>
        public int GetInsuredsCounterSync(int policyId,
                                                    IFendeVanDbContext dbContext = null)
        {
            var insuredCounter = 0;

            if (dbContext == null)
            {
                dbContext = _dbContextFactory.Get();
            }

            var metadata = dbContext.PolicyMetadata.FirstOrDefault(p => p.PolicyId == policyId
                                                                                   && p.Key ==
                                                                                   "PolicyInsuredsCounter");

            if (metadata != null)
            {
                insuredCounter = int.Parse(metadata.Value);
            }

            return insuredCounter;
        }

        #endregion

        #region Coverages

        /// <summary>
        /// Follows the same steps as IncrementInsuredsCounter but works on the
        /// "PolicyCoveragesCounter" row. Both counter rows carry the "PolicyCounters" group and
        /// differ only by Key.
        /// </summary>
        public async Task<int> IncrementCoveragesCounter(int policyId,
                                                    IFendeVanDbContext dbContext = null)
        {
            if (dbContext == null)
            {
                dbContext = _dbContextFactory.Get();
            }

            var metadata = await dbContext.PolicyMetadata.FirstOrDefaultAsync(p => p.PolicyId == policyId
                                                                             && p.Key == "PolicyCoveragesCounter");

            if (metadata == null)
            {
                metadata = new PolicyMetadata
                {
                    Type = MetadataType.System,
                    Group = "PolicyCounters",
                    Key = "PolicyCoveragesCounter",
                    Value = "0",
                    PolicyId = policyId
                };

                dbContext.PolicyMetadata.Add(metadata);
            }

            var coveragesCounter = int.Parse(metadata.Value);

            coveragesCounter++;

            metadata.Value = coveragesCounter.ToString();

            await dbContext.SaveChangesAsync(false);

            return coveragesCounter;
        }

        /// <summary>
        /// Mirrors DecrementInsuredsCounter: with no row it returns 0 and saves nothing. Otherwise
        /// the coverages count is lowered by one, saved and returned.
        /// </summary>
        public async Task<int> DecrementCoveragesCounter(int policyId,
                                                    IFendeVanDbContext dbContext = null)
        {
            var coveragesCounter = 0;

            if (dbContext == null)
            {
                dbContext = _dbContextFactory.Get();
            }

            var metadata = await dbContext.PolicyMetadata.FirstOrDefaultAsync(p => p.PolicyId == policyId
                                                                                   && p.Key ==
                                                                                   "PolicyCoveragesCounter");

            if (metadata != null)
            {
                coveragesCounter = int.Parse(metadata.Value);

                coveragesCounter--;

                metadata.Value = coveragesCounter.ToString();

                await dbContext.SaveChangesAsync(false);
            }

            return coveragesCounter;
        }

        /// <summary>
        /// Returns the stored coverages count, or 0 if the row is missing, without adding or saving
        /// anything.
        /// </summary>
        public async Task<int> GetCoveragesCounter(int policyId,
                                                    IFendeVanDbContext dbContext = null)
        {
            var coveragesCounter = 0;

            if (dbContext == null)
            {
                dbContext = _dbContextFactory.Get();
            }

            var metadata = await dbContext.PolicyMetadata.FirstOrDefaultAsync(p => p.PolicyId == policyId
                                                                                   && p.Key ==
                                                                                   "PolicyCoveragesCounter");

            if (metadata != null)
            {
                coveragesCounter = int.Parse(metadata.Value);
            }

            return coveragesCounter;
        }

        #endregion
    }
}
