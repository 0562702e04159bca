/*
 * Resets a dividend option to the current policy product's configured defaults, editing the passed
 * object in place and returning that same object. When the type is not kept, the type is reset
 * from configuration and both amounts are cleared. Cash-change fields are cleared on every call,
 * and the beginning of year is computed again for the option's coverage.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.DividendOptions.Helpers
{
    [Bind]
    public class ResetDividendOptionFromConfigurationHelper : IResetDividendOptionFromConfigurationHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICurrentInformationService _currentInformationService;

        public ResetDividendOptionFromConfigurationHelper(IFendeVanKernel fendeVanKernel, ICurrentInformationService currentInformationService)
        {
            _fendeVanKernel = fendeVanKernel;
            _currentInformationService = currentInformationService;
        }

        public async Task<DividendOption> Reset(DividendOption dividendOption, bool rememberType = false)
        {
            var dividendConfiguration = _currentInformationService
                    .GetPolicyProductConfiguration()
                    .DefaultValuesConfiguration
                    .DividendOptionConfiguration;
            // With rememberType set, the existing type, enhanced amount and base amount stay as
            // they were.
            if (!rememberType)
            {
                DividendOptionType dividendType = default(DividendOptionType);
                // The parse result is ignored; if the tc text does not parse, dividendType keeps
                // the enum's default value, and that value is assigned.
                Enum.TryParse(dividendConfiguration.DividendType.Attributes.tc, out dividendType);
                dividendOption.DividendOptionType = dividendType;
                dividendOption.EnhancedAmount = null;
                dividendOption.BaseAmount = null;
            }
            dividendOption.ChangeToCash = false;
            dividendOption.ChangeToCashOption = null;
            // The helper is resolved from the kernel on each call, not injected.
            var service = _fendeVanKernel.Get<IDefaultBeginningOfYearHelper>();
            dividendOption.BeginningOfYear = service.GetDefaultBeginningOfYear(dividendOption.Coverage);
            return dividendOption;
        }
    }
}
