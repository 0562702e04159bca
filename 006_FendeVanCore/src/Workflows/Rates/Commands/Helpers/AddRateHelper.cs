/*
 * Appends one more rate of a given type, and optionally subtype, to a policy, saves it and marks
 * the policy's calculation results as out of date. Add loads the matching rates ordered by
 * FromYear, FromAge and id. It throws a HelperException when none exist and returns null once the
 * count has reached the maximum for the type and the first rate's subtype. Otherwise the
 * default-rate helper builds the new rate from the first and last existing rates. The rate is
 * saved, an optional product-specific post-add helper runs, and the flag is cleared.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Rates.Commands;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    [Bind]
    public class AddRateHelper : IAddRateHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICreateRateDefaultHelper _createRateDefaultHelper;
        private readonly IFendeVanKernel _fendeVanKernel;

        public AddRateHelper(IFendeVanDbContextFactory dbContextFactory, ICreateRateDefaultHelper createRateDefaultHelper, 
            IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _createRateDefaultHelper = createRateDefaultHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<Rate> Add(int policyId, InterestRateType rateType, InterestRateSubType? rateSubType)
        {
            // The same context is used for the query, the insert, the save and the follow-up
            // helpers.
            var dbContext = _dbContextFactory.Get();
            
            var selectByClause = dbContext.Rates.Where(r => r.PolicyId == policyId && r.InterestRateType == rateType);
            // With no subtype given, rates of every subtype of this type are counted and ordered
            // together.
            if (rateSubType != null)
            {
                selectByClause = selectByClause.Where(r => r.InterestRateSubType == rateSubType);
            }

            // The ordering decides which rates become firstRate and lastRate; InterestRateId
            // breaks ties between rates with the same start year and age.
            var rates = await selectByClause.OrderBy(r => r.FromYear).ThenBy(r => r.FromAge).ThenBy(r => r.InterestRateId).ToListAsync();
            
            var firstRate = rates.FirstOrDefault();
            var lastRate = rates.LastOrDefault();

            // At least one rate of the type must already exist, because it serves as the template
            // for the new one.
            if (firstRate == null)
            {
                throw new HelperException(new Message("ErrorRetrievingInterestRate", MessageSeverity.Error));
            }

            // The limit is looked up with the first rate's subtype, which matters when rateSubType
            // is null and several subtypes are loaded.
            var maxNumberOfRate = _createRateDefaultHelper.GetMaxNumberOfRate(rateType, firstRate.InterestRateSubType);
            if (rates.Count >= maxNumberOfRate )
            {
                return null;
            }
            
            var newRate = await _createRateDefaultHelper.CreateDefaultWithType(firstRate, lastRate, rateType, dbContext);
            
            dbContext.Rates.Add(newRate);
            // Saved before the post-add logic runs, so that logic sees the new rate in the
            // database.
            await dbContext.SaveChangesAsync();

            Policy policy = await dbContext.Policies.FirstAsync(p => p.PolicyId == newRate.PolicyId);
            // Looks up a helper registered for this policy's product group and product code;
            // products without one skip this step.
            var postAddRateHelper = _fendeVanKernel.TryGet<IPostAddRateHelper>((int)policy.PolicyProductGroupCode, policy.PolicyProductCode);
            if (postAddRateHelper != null)
            {
                await postAddRateHelper.TriggerLogic(dbContext, policy);
            }
            newRate.Policy = await SetCalcResultsAreUpToDateAsync(newRate.Policy, false, dbContext);            
            
            return newRate;
        }

        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
