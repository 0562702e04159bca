/*
 * Builds a new, unsaved coverage for a policy from product configuration. Coverage fields are
 * copied across, some under other names: the death benefit increase percentage becomes
 * PremiumIncrease, and the cost of insurance rate base becomes CostOfInsuranceType. Other helpers
 * then fill it in order: transactions first, then dividend options, then premium options. The
 * transaction helper must be bound, while each option helper runs only if the kernel can resolve
 * it.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.DividendOptions.Helpers;
using FendeVan.Core.Workflows.Transactions.Commands.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Commands.Helpers
{
    [Bind]
    public class CreateCoverageFromConfigurationHelper : ICreateCoverageFromConfigurationHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public CreateCoverageFromConfigurationHelper(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public virtual async Task<Coverage> Create(int policyId, CoverageConfiguration coverageConfiguration)
        {
            var coverage = new Coverage
            {
                PolicyId = policyId,
                ProductCode = coverageConfiguration.CoverageProductCode,
                CoverageType = coverageConfiguration.CoverageType,
                CoverageLivesType = coverageConfiguration.CoverageLivesType,
                RenewalProtectionBenefit = coverageConfiguration.RenewalProtectionBenefit,
                ShortName = coverageConfiguration.ShortName,
                LevelTermPeriod = coverageConfiguration.LevelTermPeriod,
                InitialGuaranteedPremiumPeriod = coverageConfiguration.InitialGuaranteedPremiumPeriod,
                PremiumIncrease = coverageConfiguration.DeathBenefitPctInc,
                MaturityBenefitOption = coverageConfiguration.MaturityDuration,
                CostOfInsuranceType = coverageConfiguration.COIRateBase,
                BenefitPeriod = coverageConfiguration.BenefitPeriod
            };

            // Get requires a binding, so a missing transaction helper fails here, whereas TryGet
            // below returns null and that step is skipped.
            await _fendeVanKernel.Get<ICreateTransactionsFromConfigurationAddToCoverageHelper>().Create(coverage, coverageConfiguration).ConfigureAwait(false);
            var createDividendOptionFromConfigurationHelper = _fendeVanKernel.TryGet<ICreateDividendOptionFromConfigurationAddToCoverageHelper>();
            if (createDividendOptionFromConfigurationHelper != null)
            {
                await createDividendOptionFromConfigurationHelper.Create(coverage, coverageConfiguration).ConfigureAwait(false);
            }

            var createPremiumOptionFromConfigurationHelper = _fendeVanKernel.TryGet<ICreatePremiumOptionFromConfigurationHelper>();
            if (createPremiumOptionFromConfigurationHelper != null)
            {
                await createPremiumOptionFromConfigurationHelper.Create(coverage, coverageConfiguration).ConfigureAwait(false);
            }

            // The coverage is not added to any context here, so the caller has to add it to
            // persist it.
            return coverage;
        }
    }
}
