/*
 * Finds the coverage product that matches a new unique identifier together with the coverage's
 * current product code and lives type. It then copies that product's code, short name and two
 * renewal-year values onto the coverage. The product helper is resolved from the kernel on each
 * call instead of being injected.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters.Helpers
{
	[Bind]
	public class TermIdUpdaterHelper : ITermIdUpdaterHelper
	{
		private readonly IFendeVanKernel _fendeVanKernel;

		public TermIdUpdaterHelper(IFendeVanKernel fendeVanKernel)
		{
			_fendeVanKernel = fendeVanKernel;
		}
		
		public void UpdateTermId(Coverage coverageToUpdate, string newCoverageUniqueIdentifier)
		{
			var coverageProduct = _fendeVanKernel.Get<ICoverageProductHelper>()
					.RetrieveAvailableCoverageProduct(newCoverageUniqueIdentifier, 
					coverageToUpdate.ProductCode,
					coverageToUpdate.CoverageLivesType
				);
			
			// When no product matches, the coverage is left untouched, and the void return gives
			// the caller no sign of this.
			if(coverageProduct == null) return;
			
			coverageToUpdate.ProductCode = coverageProduct.ProductCode;
			coverageToUpdate.ShortName = coverageProduct.ShortName;
			coverageToUpdate.LevelTermPeriod = coverageProduct.InitialPremRenewYrs;
			coverageToUpdate.InitialGuaranteedPremiumPeriod = coverageProduct.GuarInitRenewYrs;
		}
	}
}
