/*
 * Adds coverage amount range entries to an updater's HubInformationList, one per coverage. The
 * insured overload returns without adding anything when the insured has an Additional parent
 * relation. Otherwise it awaits the coverage overload for each of the insured's coverages in turn.
 * The coverage overload adds a record holding only the CoverageId when the coverage is solved by
 * payment, and otherwise the full range from the range helper.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    [Bind]
    public class CoverageAmountSubtextUpdaterHelper : ICoverageAmountSubtextUpdaterHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICoverageTransactionHelper _coverageTransactionHelper;

        public CoverageAmountSubtextUpdaterHelper(
            IFendeVanKernel fendeVanKernel,
            ICoverageTransactionHelper coverageTransactionHelper)
        {
            _fendeVanKernel = fendeVanKernel;
            _coverageTransactionHelper = coverageTransactionHelper;
        }

        public async Task Update(Insured insured, BaseUpdaterInformation updaterInformation)
        {
            // A null InsuredParentRelations counts as having no relations, so processing continues
            // to the coverages.
            if (insured.InsuredParentRelations != null &&
                insured.InsuredParentRelations.Any(x => x.InsuredRelationType == Core.Models.Constants.InsuredType.Additional))
            {
                return;
            }

            var coverages = insured.InsuredCoverages.Select(ic => ic.Coverage);

            foreach (var coverage in coverages)
            {
                await Update(coverage, updaterInformation);
            }
        }

        public async Task Update(Coverage coverage, BaseUpdaterInformation updaterInformation)
        {
            if (await _coverageTransactionHelper.IsSolveByPaymentAsync(coverage.CoverageId, null))
            {
                updaterInformation.HubInformationList.Add(new CoverageAmountRangeInformation { CoverageId = coverage.CoverageId });
            }
            else
            {
                // The range helper is resolved from the kernel on every call rather than held in a
                // field.
                var coverageAmountRangeHelper = _fendeVanKernel.Get<ICoverageAmountRangeHelper>();
                updaterInformation.HubInformationList.Add(coverageAmountRangeHelper.GetCoverageRange(coverage));
            }
        }
    }
}
