/*
 * Switches the owner waiver cov option under a coverage to another available waiver product,
 * copying that product's code and short name, and returns the OwnerWaiver_Type rule.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Information;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Updaters
{
    [Bind("OwnerWaiverType")]
    public class OwnerWaiverTypeUpdater : IOwnerWaiverFieldUpdater
    {
		private readonly ICovOptionProductManager _covOptionProductManager;

		public OwnerWaiverTypeUpdater(ICovOptionProductManager covOptionProductManager)
		{
			_covOptionProductManager = covOptionProductManager;
		}

		public async Task<BaseUpdaterInformation> Update(UpdateOwnerWaiverCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // Looks for the requested product code among the available waiver products; an unknown
            // code leaves the coverage unchanged and returns no rule names.
            var ownerWaiverCovOptionProduct = _covOptionProductManager.AllAvailableCovOptionProducts(CoverageProductCode.WaiverSpecifiedPremium)
                .FirstOrDefault(co => co.ProductCode == command.CoverageProductCode);

            if (ownerWaiverCovOptionProduct == null)
            {
                return new BaseUpdaterInformation();
            }

            // FirstAsync throws if the policy has no cov option whose parent is this coverage;
            // when there are several, only the first one found is changed.
            Coverage waiverCoverageEntity = await dbContext.Coverages.FirstAsync(c =>
                c.PolicyId == command.PolicyId
                && c.CoverageType == CoverageType.CovOption
                && c.ParentCoverageId == coverageToUpdate.CoverageId);

            // Only the product code and short name are copied, and the change is persisted when
            // the caller saves the context.
            waiverCoverageEntity.ProductCode = ownerWaiverCovOptionProduct.ProductCode;
            waiverCoverageEntity.ShortName = ownerWaiverCovOptionProduct.ShortName;

            var information = new BaseUpdaterInformation
            {
                NotificationRuleSet = new List<string> { "OwnerWaiver_Type" },
            };

            return information;
        }
    }
}
