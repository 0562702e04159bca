/*
 * Finds the underwriting class products that a coverage can be offered under. A coverage, given
 * directly or loaded by id, is first tied to a policy product. That product is either the one set
 * at construction or one looked up from the coverage's product family and the current product
 * code. The product's coverage options for the coverage's code are then flattened into their
 * underwriting classes. The overloads that take age, amount and smoker status narrow that query
 * further and return deferred IQueryable sequences that callers can keep composing.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Models;
using System.Linq;
using CommonLogging = Common.Logging;
using System.Data.Entity;
using FendeVan.Core.Models.Common;
using IACoreModel = FendeVan.Core.Models;
using FendeVan.Core.Repositories.Services;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.UnderWritingClassProducts
{
	// Bound, as the web's callers ask it of the current product's managers.
	[Bind]
	public class UnderWritingClassProductManager: IUnderWritingClassProductManager
	{
		private readonly ICurrentInformationService _currentInformationService;
		private readonly IACoreModel.DatabaseContexts.IFendeVanDbContextFactory _dbContextFactory;
		private readonly IProduitProtection _serviceProduitProtection;
		private readonly IProduitPolice _serviceProduitPolice;
		/// <summary>
		/// Set only by the second constructor; when non-null it replaces the service lookups of the
		/// policy product.
		/// </summary>
		private readonly PolicyProduct _overridePolicyProduct;

		/// <summary>
		/// With this constructor the override stays null, so the policy product is always looked up
		/// through the services.
		/// </summary>
		public UnderWritingClassProductManager(
			IACoreModel.DatabaseContexts.IFendeVanDbContextFactory dbContextFactory,
			ICurrentInformationService currentInformationService,
			IProduitProtection serviceProduitProtection,
			IProduitPolice serviceProduitPolice)
		{
			_dbContextFactory = dbContextFactory;
			_serviceProduitProtection = serviceProduitProtection;
			_serviceProduitPolice = serviceProduitPolice;
			_currentInformationService = currentInformationService;
		}

		/// <summary>
		/// With this constructor the services stay null, so the coverage overloads work only when
		/// overridePolicyProduct is non-null and the ?? operator skips the lookup.
		/// </summary>
		public UnderWritingClassProductManager(IACoreModel.DatabaseContexts.IFendeVanDbContextFactory dbContextFactory, PolicyProduct overridePolicyProduct)
		{
			_dbContextFactory = dbContextFactory;
			_overridePolicyProduct = overridePolicyProduct;
		}

		public IQueryable<UnderwritingClassProduct> RetrieveAvailableUnderWritingClassProductForCoverageProduct(int coverageId, int? age, decimal? montant, bool estFumeur, bool estCotationSpeciale)
		{
			var underwritingClassProduct = RetrieveAvailableUnderWritingClassProductForCoverageProduct(coverageId, estCotationSpeciale);
			// Amount bounds are inclusive and a null amount keeps every class. A class stays only
			// when its "Smoker" tobacco basis matches estFumeur, so estFumeur false drops Smoker
			// classes and keeps the rest.
			underwritingClassProduct = underwritingClassProduct.Where(w => ((montant == null) || ((w.MinIssueAmt <= montant) && (w.MaxIssueAmt >= montant))) && (w.TobaccoPremiumBasis.Value == "Smoker") == estFumeur);

			// A null age keeps every class; age 40 passes a class with MinIssueAge 18 and
			// MaxIssueAge 65 but not one with MinIssueAge 45.
			underwritingClassProduct = underwritingClassProduct.Where(w => (age==null )|| ((w.MinIssueAge <= age) && (w.MaxIssueAge >= age)));

			return underwritingClassProduct;
        }

        public IQueryable<UnderwritingClassProduct> RetrieveAvailableUnderWritingClassProductForCoverageProduct(IPACoverageEx coverage, int? age, decimal? montant, bool estFumeur, bool estCotationSpeciale)
        {
            // The family lookup reads the policy's own special-quote flag, while the lives-type
            // filter uses the estCotationSpeciale argument.
            var policyProduct = _overridePolicyProduct ?? InnerGetPolicyProduct(_serviceProduitProtection.ObtenirFamille(coverage.ProductCode, ((IPAPolicyEx)coverage.Policy).EstCotationSpeciale).Donnees);

            var underwritingClassProduct = InnerRetrieveAvailableUnderWritingClassProductForCoverageProduct(coverage, policyProduct, estCotationSpeciale);
            // Same amount, smoker and age filters as the id-based overload.
            underwritingClassProduct = underwritingClassProduct.Where(w => ((montant == null) || ((w.MinIssueAmt <= montant) && (w.MaxIssueAmt >= montant))) && (w.TobaccoPremiumBasis.Value == "Smoker") == estFumeur);

            underwritingClassProduct = underwritingClassProduct.Where(w => (age == null) || ((w.MinIssueAge <= age) && (w.MaxIssueAge >= age)));

            return underwritingClassProduct;
        }

        public IQueryable<UnderwritingClassProduct> RetrieveAvailableUnderWritingClassProductForCoverageProduct(int coverageId, bool estCotationSpeciale)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.AFF);
            var coverage = dbContext.Coverages
                                    .Where(c => c.CoverageId == coverageId)
                                    .Include(c => c.InsuredCoverages.Select(ic => ic.Insured))
                                    .Include(c => c.Policy)
                                    .FirstOrDefault() as IPACoverageEx;
            // coverageId must match a coverage that is an IPACoverageEx, since the result of the
            // as-cast is read for ProductCode and Policy without a null check.
            var policyProduct = _overridePolicyProduct ?? InnerGetPolicyProduct(_serviceProduitProtection.ObtenirFamille(coverage.ProductCode, ((IPAPolicyEx)coverage.Policy).EstCotationSpeciale).Donnees);
            return InnerRetrieveAvailableUnderWritingClassProductForCoverageProduct(coverage, policyProduct, estCotationSpeciale);            
        }

        private IQueryable<UnderwritingClassProduct> InnerRetrieveAvailableUnderWritingClassProductForCoverageProduct(Coverage coverageEntity, PolicyProduct policyProduct, bool estCotationSpeciale)
        {
            // All the product's coverage options of the coverage's code, whatever their lives type.
            var coverageProductList = BaseProductExtension.GetKernel().Get<ICoverageProductHelper>().RetrieveAllAvailableCoverageProducts<CoverageProduct>(coverageEntity.ProductCode, null, policyProduct).AsQueryable();
            // Special quotes keep coverage options of every lives type; otherwise only the options
            // matching the coverage's lives type remain.
            if (!estCotationSpeciale)
            {
                coverageProductList = coverageProductList.FilterByLivesType(coverageEntity.CoverageLivesType);
            }
            // Each remaining option adds all of its underwriting classes to one flat sequence.
            return coverageProductList.SelectMany(cp => cp.UnderwritingClassProductList);
        }

        private PolicyProduct InnerGetPolicyProduct(PolicyProductType productType)
        {
            // The family type passed in is paired with the current context's product code to fetch
            // the full policy product.
            return _serviceProduitPolice.ObtenirProduit(_currentInformationService.GetProductCode(), productType).Donnees;
        }
    }
}
