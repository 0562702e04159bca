/*
 * Sets the start year of the policy's premium offset transaction from the OffsetYear field. A
 * policy with no PremiumOffset transaction is returned untouched. A value that converts to an int
 * is stored directly. Otherwise the year falls back to the product's default offset year, and a
 * ResetFieldValueHubInformation carrying that year is added to HubInformationList against the base
 * coverage.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Policies.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using FendeVan.Shared.Workflows.Common.Information;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Commands.Updaters
{
    [Bind("OffsetYear")]
    public class PremiumOffsetYearUpdater : IPolicyFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly ICurrentInformationService _currentInformationService;

        public PremiumOffsetYearUpdater(IUpdaterValueHelper updaterValueHelper, ICurrentInformationService currentInformationService)
        {
            _updaterValueHelper = updaterValueHelper;
            _currentInformationService = currentInformationService;
        }

        public async Task<PolicyUpdaterInformation> Update(UpdatePolicyCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext, PolicyUpdaterInformation policyUpdaterInformation)
        {
            var premiumOffset = policyToUpdate.Transactions.FirstOrDefault(txn => txn.TransactionType == TransactionType.PremiumOffset);

            if (premiumOffset == null)
            {
                return policyUpdaterInformation;
            }

            // For example, a FieldValue of "7" sets StartYear to 7 and returns at once, with no
            // reset entry queued.
            var nullableInt = _updaterValueHelper.GetNullableInt(command.FieldValue);
            if (nullableInt.HasValue)
            {
                premiumOffset.StartYear = nullableInt;
                return policyUpdaterInformation;
            }

            // The reset is keyed to the first coverage of type Coverage with the Base product
            // code; if the policy has none, EntityId becomes 0.
            var offsetCoverageId = policyToUpdate.Coverages
                                       .FirstOrDefault(c => c.CoverageType == CoverageType.Coverage && c.ProductCode == CoverageProductCode.Base)
                                       ?.CoverageId ?? 0;

            var config = _currentInformationService.GetPolicyProductConfiguration();
            premiumOffset.StartYear = config.DefaultValuesConfiguration.PremiumOffsetConfiguration.PremiumOffsetYear;

            // FieldId and FieldName are copied from the command, so the reset entry names the same
            // field that was edited, now holding the default year.
            var resetFieldValue = new ResetFieldValueHubInformation
            {
                EntityId = offsetCoverageId,
                FieldId = command.FieldId,
                FieldName = command.FieldName,
                FieldValue = premiumOffset.StartYear
            };

            policyUpdaterInformation.HubInformationList.Add(resetFieldValue);

            return policyUpdaterInformation;
        }
    }
}
