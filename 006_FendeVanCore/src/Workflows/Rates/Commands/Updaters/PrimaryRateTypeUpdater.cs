/*
 * Replaces all primary rates of a policy when the primary rate subtype field changes. The
 * command's value is parsed into InterestRateSubType, and every existing primary rate for the
 * policy is deleted in the database. The default-rate helper then builds a fresh set of primary
 * rates for the new subtype, which are added to the context and saved.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Rates.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Information;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    [Bind("PrimaryInterestRateSubType")]
    public class PrimaryRateTypeUpdater : IRatesFieldUpdater
    {
        private readonly ICreateRateDefaultHelper _createRateDefaultHelper;

        public PrimaryRateTypeUpdater(ICreateRateDefaultHelper createRateDefaultHelper)
        {
            _createRateDefaultHelper = createRateDefaultHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateRatesCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext)
        {
            InterestRateSubType newRateSubType = GetValue(command.FieldValue);
            
            // Z.EntityFramework.Plus DeleteAsync runs as a batch delete straight away, outside the
            // SaveChangesAsync below. The old rates are therefore gone even if the later save
            // fails, and tracked copies in policy.Rates are not updated.
            await DeleteAllInterestRatePrimary(policyToUpdate, dbContext);

            var newRates = await _createRateDefaultHelper.CreateDefaultWithType(policyToUpdate, InterestRateType.Primary, newRateSubType);
            foreach (var rate in newRates)
            {
                dbContext.Rates.Add(rate);
            }

            await dbContext.SaveChangesAsync();

            return new BaseUpdaterInformation();
        }

        private InterestRateSubType GetValue(string fieldValue)
        {
            if (Enum.TryParse(fieldValue, out InterestRateSubType value))
            {
                return value;
            }

            // Unparsable input, including null or empty, falls back to Specified.
            return InterestRateSubType.Specified;
        }

        private async Task DeleteAllInterestRatePrimary(Policy policy, IFendeVanDbContext dbContext)
        {
            await dbContext.Rates.Where(ct => ct.PolicyId == policy.PolicyId && ct.InterestRateType == InterestRateType.Primary).DeleteAsync();
        }
    }
}
