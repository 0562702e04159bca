using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.DividendOptions.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    /// <summary>
    ///     This Updater "DividendOptionType" sets the dividend option type portion of the dividend option
    /// </summary>
    [Bind(BindingName = "DividendOptionType")]
    public class DividendOptionTypeUpdater : ICoverageFieldUpdater
    {
        private readonly IResetDividendOptionFromConfigurationHelper _resetDividendOptionFromConfigurationHelper;
        private readonly ICurrentInformationService _currentInformationService;

        public DividendOptionTypeUpdater(
            IResetDividendOptionFromConfigurationHelper resetDividendOptionFromConfigurationHelper,
            ICurrentInformationService currentInformationService)
        {
            _resetDividendOptionFromConfigurationHelper = resetDividendOptionFromConfigurationHelper;
            _currentInformationService = currentInformationService;
        }

        /// <summary>
        ///     Updates the coverage and copies all show/hide/lock/unlocks
        /// </summary>
        /// <param name="command">Contains the index in which we need to copy and the value we are copying</param>
        /// <param name="coverageToUpdate">this is the coverage who's field we are setting</param>
        /// <param name="dbContext">The dbContext gives us access to anything in the database to help with the sets</param>
        /// <returns>The updated coverage</returns>
        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command,
            Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var updaterInformation = new CoverageUpdaterInformation();
            var dividendOption = coverageToUpdate.DividendOptions.FirstOrDefault();
            if (dividendOption == null || string.IsNullOrEmpty(command.FieldValue))
            {
                return updaterInformation;
            }

            // The reset must run before the new type is assigned, so that configured defaults are
            // restored first and then not overwritten by the old type. The false argument is
            // passed through to the helper as shown.
            dividendOption = await _resetDividendOptionFromConfigurationHelper.Reset(dividendOption, false);

            // An unparsable value falls back to the product default type, so the type is always
            // replaced once the field is non-empty.
            dividendOption.DividendOptionType = GetValue(command);

            // This rule set is raised after every accepted type change.
            updaterInformation.NotificationRuleSet = new List<string>
            {
                "CoveragePremiumOffsetDividendOptionChanged"
            };

            return updaterInformation;
        }

        private DividendOptionType GetValue(UpdateCoverageCommand command)
        {
            DividendOptionType selectedOption;
            var parsed = Enum.TryParse(command.FieldValue, out selectedOption);
            if (!parsed)
            {
                var config =
                    _currentInformationService.GetPolicyProductConfiguration()
                        .DefaultValuesConfiguration.DividendOptionConfiguration;

                // If the configured code does not parse either, TryParse leaves the default enum
                // value, zero, as the type.
                Enum.TryParse(config.DividendType.Attributes.tc, out selectedOption);
            }
            return selectedOption;
        }
    }
}
