/*
 * Handles updates to the field named "BeginningOfYear". The update handler picks it through this
 * binding name and writes the converted value onto the coverage's first dividend option. The
 * CoverageUpdaterInformation it returns is always default, so the handler still resets the
 * policy's calc flag.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    [Bind("BeginningOfYear")]
    public class BeginningOfYearUpdater : ICoverageFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public BeginningOfYearUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command,
            Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var updaterInformation = new CoverageUpdaterInformation();
            var dividendOption = coverageToUpdate.DividendOptions.FirstOrDefault();

            // A coverage with no dividend options, or an empty value, is left unchanged. An empty
            // value therefore cannot clear the field.
            if (dividendOption == null || string.IsNullOrEmpty(command.FieldValue))
            {
                return updaterInformation;
            }

            // GetNullableInt turns the command's string value into the int? the property holds.
            dividendOption.BeginningOfYear = _updaterValueHelper.GetNullableInt(command.FieldValue);

            return updaterInformation;
        }
    }
}
