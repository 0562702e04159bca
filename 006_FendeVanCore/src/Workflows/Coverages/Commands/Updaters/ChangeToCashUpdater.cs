/*
 * Handles the ChangeToCash flag on a coverage's first dividend option. After storing the flag, it
 * replaces ChangeToCashOption with the configured default for the option's dividend type and
 * recomputes BeginningOfYear, so the submitted value decides only the flag itself, never the
 * option.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.DividendOptions.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    /// <summary>
    /// Set the change to cash value, based on the pima file
    /// </summary>
    [Bind("ChangeToCash")]
    public class ChangeToCashUpdater : ICoverageFieldUpdater
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly ICurrentInformationService _currentInformationService;

        public ChangeToCashUpdater(
            IFendeVanKernel fendeVanKernel,
            IUpdaterValueHelper updaterValueHelper,
            ICurrentInformationService currentInformationService)
        {
            _fendeVanKernel = fendeVanKernel;
            _updaterValueHelper = updaterValueHelper;
            _currentInformationService = currentInformationService;
        }

        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var updaterInformation = new CoverageUpdaterInformation();
            var dividendOption = coverageToUpdate.DividendOptions.FirstOrDefault();
            // A missing dividend option or an empty field value skips every change below,
            // including the option and year resets.
            if (dividendOption == null || string.IsNullOrEmpty(command.FieldValue))
            {
                return updaterInformation;
            }
            dividendOption.ChangeToCash = _updaterValueHelper.GetBool(command.FieldValue);
            // The product configuration is fetched from the current-information service on each
            // call, after the flag has already been set.
            var defaultValuesConfiguration = _currentInformationService.GetPolicyProductConfiguration().DefaultValuesConfiguration;
            // The cash option comes from the per-type entry of the coverage's dividend type, else
            // from the single product-level entry, and it overwrites any earlier choice whenever
            // the flag is set, true or false.
            var config = defaultValuesConfiguration.DividendOptionConfigurationList
                .FirstOrDefault(doc => doc.DividendType.Attributes.tc == dividendOption.DividendOptionType.ToString("d")) ?? defaultValuesConfiguration.DividendOptionConfiguration;
            dividendOption.ChangeToCashOption = config.DividendChangeToCash;
            // The ChangeToCashOption updater recomputes BeginningOfYear only for Earliest, but
            // this path recomputes it for whatever option the config supplied. The helper is
            // resolved from the kernel on each call.
            var defaultBeginningOfYearHelper = _fendeVanKernel.Get<IDefaultBeginningOfYearHelper>();
            dividendOption.BeginningOfYear = defaultBeginningOfYearHelper.GetDefaultBeginningOfYear(coverageToUpdate);
            // The returned information carries no notification rules or hub entries.
            return updaterInformation;
        }
    }
}
