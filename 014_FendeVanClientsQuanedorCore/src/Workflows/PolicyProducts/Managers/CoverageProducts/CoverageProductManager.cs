/*
 * Picks coverage products for the current platform out of what the protection product service
 * returns, then narrows them by product code, protection code, lives type, number of insureds and
 * insured ages. Family-wide queries go through Produits with the platform code from the current
 * information service, while single-code queries ask the service for that code alone. Methods that
 * start from a coverage id first load the coverage, its policy's insureds and their participants
 * from the database. They then keep the insureds whose age at least one matching product enables.
 * Synchronous overloads block on their asynchronous counterparts.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.CoverageProducts
{
    /// <summary>
    /// The coverage products of the current platform, by product family, as the protection product
    /// service reads them from the platform's product files.
    /// </summary>
    // Bound, as 049's preferential offer and the web's callers ask it of the current product's managers.
    [Bind]
    public class CoverageProductManager : ICoverageProductManager
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IApplicableCoverageLivesTypesHelper _applicableCoverageLivesTypesHelper;

        public CoverageProductManager(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService, IProduitProtection serviceProduitProtection, IApplicableCoverageLivesTypesHelper applicableCoverageLivesTypesHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _serviceProduitProtection = serviceProduitProtection;
            _applicableCoverageLivesTypesHelper = applicableCoverageLivesTypesHelper;
        }

        /// <summary>
        /// A null code keeps every product of the family; special quotation is always off on this
        /// path, so the family as the service gives it for ordinary quotations is the base.
        /// </summary>
        public List<CoverageProduct> AllAvailableCoverageProducts(PolicyProductType productType, CoverageProductCode? coverageProductCode)
        {
            return Produits(productType, false).Where(p => coverageProductCode == null || p.ProductCode == coverageProductCode).ToList();
        }

        public List<CoverageProduct> AllAvailableCoverageProducts(CoverageProductCode coverageProductCode, bool estCotationSpeciale)
        {
            // Asks the service for one product code instead of a whole family; Cast throws
            // InvalidCastException if the service returns an element that is not a
            // CoverageProduct.
            return _serviceProduitProtection.ObtenirProduits(new[] { coverageProductCode }, estCotationSpeciale).Donnees.Cast<CoverageProduct>().ToList();
        }

        /// <summary>
        /// A product for joint lives (the lives types of BothJoints) needs two insureds or more.
        /// </summary>
        public List<CoverageProduct> AllAvailableCoverageProductsPourProtection(PolicyProductType productType, CoverageProductCode? coverageProductCode, int nbAssures, string codeProtection, bool estCotationSpeciale)
        {
            // The joint lives types become the text of their integer values, because a product's
            // lives type is compared through its tc attribute as a string: a type whose value is 3
            // becomes "3" and, with one insured, excludes a product whose tc is "3".
            var viesConjointes = _applicableCoverageLivesTypesHelper.Retrieve(CoverageLivesType.BothJoints).Select(t => ((int)t).ToString()).ToList();
            // A product passes when its code matches (or none is asked), its IPA protection code
            // equals codeProtection, and it is not a joint-lives product unless there are two
            // insureds or more. Without an IPACoverageProductOLifEExtension the protection code is
            // null, so the product passes only for a null codeProtection; a product with no lives
            // type is never treated as joint.
            return Produits(productType, estCotationSpeciale)
                .Where(p => (coverageProductCode == null || p.ProductCode == coverageProductCode)
                            && (p.OLifEExtension as IPACoverageProductOLifEExtension)?.IPACodeProtection == codeProtection
                            && (nbAssures > 1 || !viesConjointes.Contains((string)p.LivesType?.Attributes?.tc)))
                .ToList();
        }

        public List<CoverageProduct> AllAvailableCoverageProductsDistinct(PolicyProductType productType)
        {
            // Grouping by CoverageProductIdentifier keeps the first product of each identifier in
            // the service's order, so products sharing an identifier across lives types collapse
            // to one.
            return AllAvailableCoverageProducts(productType, null).GroupBy(p => p.CoverageProductIdentifier()).Select(g => g.First()).ToList();
        }

        /// <summary>
        /// The products a class of which admits the age of one of the insureds (all of them when no
        /// insured's age is known).
        /// </summary>
        public List<CoverageProductInfo> AllAvailableCoverageProductInfosDistinct(PolicyProductType productType, ICollection<Insured> insureds)
        {
            // Insureds with no participant or no age are ignored; if none has an age the list is
            // empty and every distinct product is kept.
            var ages = insureds.Select(i => i.Participant?.Age).Where(a => a != null).ToList();
            // A product stays when it is enabled for at least one known age: with ages 30 and 70,
            // a product enabled only at 30 is kept.
            return AllAvailableCoverageProductsDistinct(productType)
                .Where(p => !ages.Any() || ages.Any(a => p.IsEnabled(a.Value)))
                .Select(p => new CoverageProductInfo { PolicyProductCode = _currentInformationService.GetProductCode(), CoverageProductIdentifier = p.CoverageProductIdentifier() })
                .ToList();
        }

        public List<int> RetrieveApplicableInsuredsForCoverageProduct(int coverageId, PolicyProductType productType, CoverageProductCode? coverageProductCode)
        {
            return RetrieveApplicableInsuredsForCoverageProductAsync(coverageId, productType, coverageProductCode).GetAwaiter().GetResult();
        }

        public async Task<List<int>> RetrieveApplicableInsuredsForCoverageProductAsync(int coverageId, PolicyProductType productType, CoverageProductCode? coverageProductCode)
        {
            var protection = await ObtenirProtectionAsync(coverageId);
            // Without an explicit code the coverage's own product code is used, and the candidates
            // are the whole family rather than only the coverage's lives type.
            return AssuresAdmis(protection, AllAvailableCoverageProducts(productType, coverageProductCode ?? protection.ProductCode));
        }

        public List<int> RetrieveApplicableInsuredsForCoverageProduct(Coverage coverageEntity)
        {
            var produit = RetrieveApplicableCoverageProduct(coverageEntity);
            // No matching product gives an empty candidate list, so no insured is returned.
            return AssuresAdmis(coverageEntity, produit == null ? new List<CoverageProduct>() : new List<CoverageProduct> { produit });
        }

        public CoverageProduct RetrieveApplicableCoverageProduct(int coverageId)
        {
            return RetrieveApplicableCoverageProduct(ObtenirProtectionAsync(coverageId).GetAwaiter().GetResult());
        }

        /// <summary>
        /// The product of the coverage's code and lives type (of any lives type for a special
        /// quotation).
        /// </summary>
        public CoverageProduct RetrieveApplicableCoverageProduct(Coverage coverageEntity)
        {
            // A policy that is not an IPAPolicyEx, or no policy at all, counts as an ordinary
            // quotation.
            var estCotationSpeciale = (coverageEntity.Policy as IPAPolicyEx)?.EstCotationSpeciale ?? false;
            var produits = AllAvailableCoverageProducts(coverageEntity.ProductCode, estCotationSpeciale).AsQueryable();
            // For an ordinary quotation only products of the coverage's lives type are eligible;
            // the first eligible product wins, and null comes back when there is none.
            return (estCotationSpeciale ? produits : produits.FilterByLivesType(coverageEntity.CoverageLivesType)).FirstOrDefault();
        }

        private IEnumerable<CoverageProduct> Produits(PolicyProductType productType, bool estCotationSpeciale)
        {
            return _serviceProduitProtection.ObtenirProduits(_currentInformationService.GetProductCode(), productType, estCotationSpeciale).Donnees;
        }

        /// <summary>
        /// The insureds of the coverage's policy whose age a class of the products admits.
        /// </summary>
        private static List<int> AssuresAdmis(Coverage protection, List<CoverageProduct> produits)
        {
            // An insured without an age is never returned; the ids keep the order of the policy's
            // Insureds collection.
            return protection.Policy.Insureds
                .Where(i => i.Participant?.Age != null && produits.Any(p => p.IsEnabled(i.Participant.Age.Value)))
                .Select(i => i.InsuredId)
                .ToList();
        }

        private async Task<Coverage> ObtenirProtectionAsync(int coverageId)
        {
            // The includes load the policy with its insureds and participants so AssuresAdmis
            // finds the ages already loaded; null comes back when no coverage has the id.
            return await _dbContextFactory.Get().Coverages.Where(c => c.CoverageId == coverageId)
                .Include(c => c.InsuredCoverages.Select(ic => ic.Insured))
                .Include(c => c.Policy.Insureds.Select(i => i.Participant))
                .FirstOrDefaultAsync();
        }
    }
}
