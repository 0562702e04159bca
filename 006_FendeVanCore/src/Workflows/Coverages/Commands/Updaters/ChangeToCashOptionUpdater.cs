/*
 * Handles the ChangeToCashOption field of a coverage edit by parsing the submitted text into a
 * ChangeCashOption on the coverage's first dividend option. When the text does not parse, it falls
 * back to the product configuration's default for that dividend type, and then to Earliest.
 * Choosing Earliest also recomputes BeginningOfYear through a helper resolved from the kernel at
 * call time.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.DividendOptions.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    /// <summary>
    /// Set the change to cash value
    /// </summary>
    [Bind("ChangeToCashOption")]
    public class ChangeToCashOptionUpdater : ICoverageFieldUpdater
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICurrentInformationService _currentInformationService;

        public ChangeToCashOptionUpdater(IFendeVanKernel fendeVanKernel, ICurrentInformationService currentInformationService)
        {
            _fendeVanKernel = fendeVanKernel;
            _currentInformationService = currentInformationService;
        }

        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var updaterInformation = new CoverageUpdaterInformation();
            // Only the first dividend option is edited. A coverage without one, or an empty field
            // value, leaves everything unchanged and returns empty updater information.
            var dividendOption = coverageToUpdate.DividendOptions.FirstOrDefault();
            if (dividendOption == null || string.IsNullOrEmpty(command.FieldValue))
            {
                return updaterInformation;
            }
            dividendOption.ChangeToCashOption = GetValue(command, dividendOption.DividendOptionType);
            // Only Earliest triggers a recomputed BeginningOfYear; any other option keeps the
            // stored year.
            if (dividendOption.ChangeToCashOption == ChangeCashOption.Earliest)
            {
                var defaultBeginningOfYearHelper = _fendeVanKernel.Get<IDefaultBeginningOfYearHelper>();
                dividendOption.BeginningOfYear = defaultBeginningOfYearHelper.GetDefaultBeginningOfYear(coverageToUpdate);
            }
            return updaterInformation;
        }

        private ChangeCashOption? GetValue(UpdateCoverageCommand command, DividendOptionType dividendOptionType)
        {
            // The config entry is matched by comparing its tc attribute with the enum's numeric
            // text: ToString("d") on a dividend type whose value is 2 yields "2".
            var selectedOptionValue = _currentInformationService.GetPolicyProductConfiguration().DefaultValuesConfiguration.DividendOptionConfigurationList
                .FirstOrDefault(doc => doc.DividendType.Attributes.tc == dividendOptionType.ToString("d"))?.DividendChangeToCash;
            ChangeCashOption selectedOption;
            // Enum.TryParse accepts member names and numeric strings, so "Earliest" parses
            // directly. Text such as "abc" fails and takes the matched config value, or Earliest
            // when no entry matches the dividend type.
            if (!Enum.TryParse(command.FieldValue, out selectedOption))
            {
                selectedOption = selectedOptionValue ?? ChangeCashOption.Earliest;
            }

            return selectedOption;
        }
    }
}
