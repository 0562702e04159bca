/*
 * Sets the owner waiver insured's tobacco use and resets its underwriting class, returning no rule
 * names for adjustment.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;
using System.Threading.Tasks;
using System.Linq;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Updaters
{
    [Bind("OwnerWaiverSmoker")]
    public class OwnerWaiverSmokerUpdater : IOwnerWaiverFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;

        public OwnerWaiverSmokerUpdater(IUpdaterValueHelper updaterValueHelper)
        {
            _updaterValueHelper = updaterValueHelper;
        }

        public async Task<BaseUpdaterInformation> Update(UpdateOwnerWaiverCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var coverageInsured = coverageToUpdate.InsuredCoverages.First();
            var insured = coverageInsured.Insured;

            insured.TobaccoUse = _updaterValueHelper.GetBool(command.FieldValue);
            // The class is written through the change tracker by the property name "UwClass", so
            // every smoker change resets it to Standard; the string must match the mapped
            // property.
            dbContext.Entry(insured).Property("UwClass").CurrentValue = UnderwritingClassType.Standard;

            return new BaseUpdaterInformation();
        }
    }
}
