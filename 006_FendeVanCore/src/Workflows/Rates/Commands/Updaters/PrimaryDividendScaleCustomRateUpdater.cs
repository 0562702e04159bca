/*
 * Handles the "DividendScaleCustomRate" edit of a single rate. The raw field value becomes an
 * integer and is cast to the DividendScaleCustomRate enum. The conversion helper then turns that
 * choice into the value written to the rate's Value.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Rates.Commands.Helpers;
using FendeVan.Core.Workflows.Rates.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;
using System;
using System.Text;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    [Bind("DividendScaleCustomRate")]
    public class PrimaryDividendScaleCustomRateUpdater : IRateFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IPrimaryDividendScaleCustomRateConversionHelper _primaryDividendScaleCustomRateConversionHelper;

        public PrimaryDividendScaleCustomRateUpdater(IUpdaterValueHelper updaterValueHelper, IPrimaryDividendScaleCustomRateConversionHelper primaryDividendScaleCustomRateConversionHelper)
        {
            _updaterValueHelper = updaterValueHelper;
            _primaryDividendScaleCustomRateConversionHelper = primaryDividendScaleCustomRateConversionHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateRateCommand command, Models.Rate rateToUpdate,
            IFendeVanDbContext dbContext)
        {
            // Created up front and returned unchanged.
            var updaterInformation = new BaseUpdaterInformation();

            // The enum cast does not check that the integer is a defined member, so any integer
            // reaches the conversion helper unchanged.
            var value = (DividendScaleCustomRate)_updaterValueHelper.GetInt(command.FieldValue);

            rateToUpdate.Value = await _primaryDividendScaleCustomRateConversionHelper.Convert(value);

            return updaterInformation;
        }
    }
}
