/*
 * Sets the policy's primary dividend scale, then brings its dividend scale rates into line with
 * it. A Custom scale adds a custom rate through IAddPrimaryDividendScaleCustomRateHelper. Any
 * other scale removes existing DividendScale rates and, if the policy has a report without a
 * ReportType, lets an optional helper from the kernel adjust that report for the new scale. The
 * PrimaryDividendScale notification rule is added after the rate work.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Commands.Helpers;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Core.Workflows.Rates.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind("PrimaryDividendScale")]
    public class PrimaryDividendScaleUpdater : IPolicyFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        private readonly IAddPrimaryDividendScaleCustomRateHelper _addPrimaryDividendScaleCustomRateHelper;

        private readonly IDeleteRatesHelper _deleteRatesHelper;
        private readonly IFendeVanKernel _fendeVanKernel;

        public PrimaryDividendScaleUpdater
            (IUpdaterValueHelper updaterValueHelper,
            IAddPrimaryDividendScaleCustomRateHelper addPrimaryDividendScaleCustomRateHelper,
            IDeleteRatesHelper deleteRatesHelper, IFendeVanKernel fendeVanKernel)
        {
            _updaterValueHelper = updaterValueHelper;
            _addPrimaryDividendScaleCustomRateHelper = addPrimaryDividendScaleCustomRateHelper;
            _deleteRatesHelper = deleteRatesHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            var nullableInt = _updaterValueHelper.GetNullableInt(command.FieldValue);
            // The integer is cast directly to DividendScale, so any number is stored as an enum
            // value, whether or not it names a member.
            var dividendScale = nullableInt == null ? (DividendScale?)null : (DividendScale)nullableInt;
            // This assignment must come before AddOrRemoveDividendScaleInterestRates, which reads
            // the scale back from the policy rather than taking it as an argument.
            policyToUpdate.PrimaryDividendScale = dividendScale;

            await AddOrRemoveDividendScaleInterestRates(policyToUpdate, dbContext);
            policyUpdaterInformation.NotificationRuleSet.Add("PrimaryDividendScale");
            return policyUpdaterInformation;
        }

        private async Task AddOrRemoveDividendScaleInterestRates(Policy policyToUpdate, IFendeVanDbContext dbContext)
        {
            // A cleared scale leaves the policy's rates as they are; Update still adds the
            // notification rule.
            if (!policyToUpdate.PrimaryDividendScale.HasValue)
            {
                return;
            }


            if (policyToUpdate.PrimaryDividendScale == DividendScale.Custom)
            {
                // Custom returns here, so existing DividendScale rates are not deleted and no
                // report adjustment runs.
                await _addPrimaryDividendScaleCustomRateHelper.AddCustomRate(policyToUpdate, dbContext);
                return;
            }
        
            var dividendScaleCount = policyToUpdate.Rates
                .Where(r => r.InterestRateType == InterestRateType.DividendScale)
                .ToList()
                .Count;

            if (dividendScaleCount > 0)
            {
                await _deleteRatesHelper.DeleteWithType(policyToUpdate, InterestRateType.DividendScale, dbContext);
            }

            var report = policyToUpdate.Reports.FirstOrDefault(r => r.ReportType == null);

            if (report != null)
            {
                // TryGet makes the adjustment optional: when the kernel provides no
                // IPrimaryDividendScaleDifferentFromReportHelper, the report is left alone.
                var adjustHelper = _fendeVanKernel.TryGet<IPrimaryDividendScaleDifferentFromReportHelper>();
                if (adjustHelper != null)
                {
                    await adjustHelper.AdjustAsync(policyToUpdate.PrimaryDividendScale.Value, report);
                }
            }
        }
    }
}
