using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Configuration;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    /// <summary>
    /// New rates, not yet added to a context: the product's configured rates of a type, a band
    /// after a type's last band, a portfolio's first rate on the product's default investment
    /// option; and the limits of a type's bands.
    /// </summary>
    [Bind]
    public class CreateRateDefaultHelper : ICreateRateDefaultHelper
    {
        /// <summary>
        /// The rows a rate type may have when the product sets no maximum (chosen).
        /// </summary>
        private const int DefaultMaxNumberOfRate = 10;

        /// <summary>
        /// The last age a band may reach, as DeleteRateHelper caps the ages.
        /// </summary>
        private const int MaxToAge = 100;

        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IPolicyProductConfiguration<RateConfiguration> _rateConfiguration;
        private readonly IFendeVanKernel _fendeVanKernel;

        public CreateRateDefaultHelper(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService,
            IPolicyProductConfiguration<RateConfiguration> rateConfiguration, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _rateConfiguration = rateConfiguration;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// A band of the first rate's subtype, mode and value that starts after the last band and
        /// runs to the last year (or age) a band may reach.
        /// </summary>
        public async Task<Rate> CreateDefaultWithType(Rate firstRate, Rate lastRate, InterestRateType interestRateType, IFendeVanDbContext dbContext)
        {
            var rate = new Rate
            {
                PolicyId = lastRate.PolicyId,
                InterestRateType = interestRateType,
                InterestRateSubType = firstRate.InterestRateSubType,
                InterestRateMode = firstRate.InterestRateMode,
                Value = firstRate.Value
            };
            if (firstRate.InterestRateMode == InterestRateMode.Year)
            {
                var policy = await dbContext.Policies.Include(p => p.Insureds).FirstAsync(p => p.PolicyId == lastRate.PolicyId);
                var maxToYear = GetMaxToYear(policy);
                rate.FromYear = lastRate.ToYear + 1 > maxToYear ? maxToYear : lastRate.ToYear + 1;
                rate.ToYear = maxToYear;
            }
            else
            {
                rate.FromAge = lastRate.ToAge + 1 > MaxToAge ? MaxToAge : lastRate.ToAge + 1;
                rate.ToAge = MaxToAge;
            }
            return rate;
        }

        /// <summary>
        /// The product's configured rates of the type (and subtype, when given); without any, a
        /// portfolio's first rate, or one band of the type over the policy's years.
        /// </summary>
        public async Task<IEnumerable<Rate>> CreateDefaultWithType(Policy policy, InterestRateType interestRateType, InterestRateSubType? interestRateSubType)
        {
            var configured = _rateConfiguration.GetConfigurationSections()
                .Where(c => c.Type == interestRateType && (interestRateSubType == null || c.SubType == interestRateSubType))
                .Select(c => new Rate
                {
                    PolicyId = policy.PolicyId,
                    InterestRateType = c.Type,
                    InterestRateSubType = c.SubType,
                    InterestRateMode = c.InterestRateMode,
                    Value = c.Rate,
                    FromYear = c.StartYear,
                    ToYear = c.EndYear,
                    FromAge = c.StartAge,
                    ToAge = c.EndAge,
                    Allocation = c.SubType == InterestRateSubType.Portfolio ? c.Allocation : (int?)null,
                    InvestmentOptionId = c.InvestmentOptionId == 0 ? (int?)null : c.InvestmentOptionId
                }).ToList();
            if (configured.Any())
            {
                return configured;
            }
            if (interestRateSubType == InterestRateSubType.Portfolio)
            {
                return new List<Rate> { await CreateFirstDefaultPortfolio(policy) };
            }
            return new List<Rate>
            {
                new Rate
                {
                    PolicyId = policy.PolicyId,
                    InterestRateType = interestRateType,
                    InterestRateSubType = interestRateSubType,
                    InterestRateMode = InterestRateMode.Year,
                    Value = _currentInformationService.HasCurrentInformation() ? _currentInformationService.GetPolicyProductConfiguration().PrimaryRateProductInfoDefault : 0,
                    FromYear = 1,
                    ToYear = GetMaxToYear(policy)
                }
            };
        }

        /// <summary>
        /// The whole allocation (100%) on the product's default investment option, at its default
        /// rate, over the policy's years.
        /// </summary>
        public async Task<Rate> CreateFirstDefaultPortfolio(Policy policy)
        {
            var investmentOption = await _dbContextFactory.Get().InvestmentOptions
                .Where(o => o.IsDefaultOption && o.ProductCode == policy.PolicyProductCode)
                .OrderBy(o => o.SortPosition).FirstOrDefaultAsync();
            return new Rate
            {
                PolicyId = policy.PolicyId,
                InterestRateType = InterestRateType.Primary,
                InterestRateSubType = InterestRateSubType.Portfolio,
                InterestRateMode = InterestRateMode.Year,
                InvestmentOptionId = investmentOption?.InvestmentOptionId,
                Value = investmentOption?.DefaultRate,
                Allocation = 100,
                FromYear = 1,
                ToYear = GetMaxToYear(policy)
            };
        }

        /// <summary>
        /// The dividend scale's maximum is the product's; the other types' is chosen.
        /// </summary>
        public int GetMaxNumberOfRate(InterestRateType rateType, InterestRateSubType? interestRateSubType = null)
        {
            if (rateType == InterestRateType.DividendScale && _currentInformationService.HasCurrentInformation())
            {
                return _currentInformationService.GetPolicyProductConfiguration().DefaultValuesConfiguration.DividendScaleConfiguration.MaxInterestRateRows;
            }
            return DefaultMaxNumberOfRate;
        }

        /// <summary>
        /// The policy years up to the base product's maturity (as DeleteRateHelper counts them).
        /// </summary>
        public int GetMaxToYear(Policy policy)
        {
            var insuredAge = _fendeVanKernel.Get<IInsuredAgeHelper>().GetEffectiveIssueAge(policy);
            var productMaturityAge = _fendeVanKernel.Get<IPolicyProductHelper>().GetProductMaturityAge(CoverageProductCode.Base);
            return productMaturityAge - insuredAge;
        }
    }
}
