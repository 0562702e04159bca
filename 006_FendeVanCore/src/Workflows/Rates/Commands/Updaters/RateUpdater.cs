/*
 * Sets a rate's value from the command's field value, converted to decimal by the shared value
 * helper. For a primary rate of the Portfolio subtype, it also adds the Rates_HasValidRateValue
 * notification rule to the returned information. Every other rate gets empty information, and
 * nothing is saved here.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Rates.Commands.Updaters
{
    [Bind("Rate")]
    public class RateUpdater : IRateFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public RateUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateRateCommand command, Rate rateToUpdate, IFendeVanDbContext dbContext)
        {
            rateToUpdate.Value = _updaterValueHelper.GetDecimal(command.FieldValue);
            
            var information = new BaseUpdaterInformation();
            
            // Both conditions must hold: a Portfolio subtype on a non-primary rate does not add
            // the rule.
            if (rateToUpdate.InterestRateType == InterestRateType.Primary &&
                rateToUpdate.InterestRateSubType == InterestRateSubType.Portfolio)
            {
                information.NotificationRuleSet.Add("Rates_HasValidRateValue");
                return information;
            }

            return information;
        }
    }
}
