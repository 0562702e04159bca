/*
 * Adds a single dividend-scale rate to a policy when it has none, building it from the current
 * policy product's dividend scale defaults. AddCustomRate checks the policy's loaded Rates for the
 * DividendScale type and calls CreateFirstCustomRate only when none are found; otherwise it
 * returns null. The new rate spans from the configured initial start period to the maximum year
 * reported by the default-rate helper, and its value comes from asynchronously converting the
 * configured custom rate. After the rate is added to the context, the policy is flagged as having
 * out-of-date calculation results.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.Rates.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Ninject;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    [Bind]
    public class AddPrimaryDividendScaleCustomRateHelper: IAddPrimaryDividendScaleCustomRateHelper
    {
        private readonly IPrimaryDividendScaleCustomRateConversionHelper _primaryDividendScaleCustomRateConversionHelper;
        private readonly ICreateRateDefaultHelper _createRateDefaultHelper;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanKernel _fendeVanKernel;

        public AddPrimaryDividendScaleCustomRateHelper(IPrimaryDividendScaleCustomRateConversionHelper primaryDividendScaleCustomRateConversionHelper, 
            ICreateRateDefaultHelper createRateDefaultHelper, ICurrentInformationService currentInformationService, 
            IFendeVanKernel fendeVanKernel)
        {
            _primaryDividendScaleCustomRateConversionHelper = primaryDividendScaleCustomRateConversionHelper;
            _createRateDefaultHelper = createRateDefaultHelper;
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<Rate> AddCustomRate(Policy policy, IFendeVanDbContext dbContext)
        {
            // Reads the policy's loaded Rates collection rather than querying the context, so the
            // check relies on Rates being loaded.
            var divScaleCustomRates = policy.Rates.Where(r => r.InterestRateType == InterestRateType.DividendScale).ToList();
            
            if (divScaleCustomRates == null || divScaleCustomRates.Count() == 0)
            {
                return await CreateFirstCustomRate(policy, dbContext);
            }
            
            // A policy that already has a dividend-scale rate gets no new one, and callers receive
            // null.
            return null;
        }

        private async Task<Rate> CreateFirstCustomRate(Policy policy, IFendeVanDbContext dbContext)
        {
            var policyProductConfiguration = _currentInformationService.GetPolicyProduct().GetPolicyProductConfiguration();
            var dividendConfig = policyProductConfiguration.DefaultValuesConfiguration.DividendScaleConfiguration;

            var newDividendScaleCustomRate = new Rate
            {
                PolicyId = policy.PolicyId,
                InterestRateType = InterestRateType.DividendScale,
                InterestRateMode = dividendConfig.InterestRateMode,
                FromYear = dividendConfig.InitialRateStartPeriod,
                ToYear = _createRateDefaultHelper.GetMaxToYear(policy),
                Value = await _primaryDividendScaleCustomRateConversionHelper.Convert(dividendConfig.CustomRate),
            };

            // This only stages the insert; nothing in this class calls SaveChangesAsync, so
            // persisting is left to whoever owns the context.
            dbContext.Rates.Add(newDividendScaleCustomRate);
            policy = await SetCalcResultsAreUpToDateAsync(policy, false, dbContext);
            
            return newDividendScaleCustomRate;
        }

        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            // The helper is resolved from the kernel on each call rather than injected through the
            // constructor.
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
