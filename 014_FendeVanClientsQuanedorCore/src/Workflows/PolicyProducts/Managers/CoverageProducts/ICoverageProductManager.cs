using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Managers;
using System.Collections.Generic;
using System.Threading.Tasks;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.CoverageProducts
{
    /// <summary>
    /// Interface permettant de récupérer des produits pour les coverages.
    /// Base sur la base de données Produit.
    /// </summary>
    public interface ICoverageProductManager : IBasePolicyProductManager
    {
        /// <summary>
        /// Obtiens le catalogue de produit pour les coverages pour un type de police donné
        /// </summary>
        /// <param name="productType"></param>
        /// <param name="coverageProductCode"></param>
        List<CoverageProduct> AllAvailableCoverageProducts(PolicyProductType productType, CoverageProductCode? coverageProductCode);

        /// <summary>
        /// Unlike the overload above, this does not filter by policy type, and it takes the special
        /// rating flag.
        /// </summary>
        List<CoverageProduct> AllAvailableCoverageProducts(CoverageProductCode coverageProductCode, bool estCotationSpeciale);

        /// <summary>
        /// This also narrows the catalogue by the number of insureds and the protection code.
        /// </summary>
        List<CoverageProduct> AllAvailableCoverageProductsPourProtection(PolicyProductType productType, CoverageProductCode? coverageProductCode, int nbAssures, string codeProtection, bool estCotationSpeciale);

        /// <summary>
        /// Obtiens le catalogue de produit pour les coverages pour un type de police donné, sans doublon
        /// </summary>
        /// <param name="productType"></param>
        List<CoverageProduct> AllAvailableCoverageProductsDistinct(PolicyProductType productType);

        /// <summary>
        /// This is the distinct catalogue as product info, limited by the given insureds.
        /// </summary>
        List<CoverageProductInfo> AllAvailableCoverageProductInfosDistinct(PolicyProductType productType, ICollection<Insured> insureds);

        /// <summary>
        /// The returned ints are insured ids. An empty list means no insured fits the product.
        /// </summary>
        List<int> RetrieveApplicableInsuredsForCoverageProduct(int coverageId, PolicyProductType productType, CoverageProductCode? coverageProductCode);

        /// <summary>
        /// This is the async form of the overload above, with the same arguments and result.
        /// </summary>
        Task<List<int>> RetrieveApplicableInsuredsForCoverageProductAsync(int coverageId, PolicyProductType productType, CoverageProductCode? coverageProductCode);

        /// <summary>
        /// This takes an already loaded entity, so the coverage is not read again by id.
        /// </summary>
        List<int> RetrieveApplicableInsuredsForCoverageProduct(Coverage coverageEntity);

        /// <summary>
        /// This gives the single product matching the coverage found by id.
        /// </summary>
        CoverageProduct RetrieveApplicableCoverageProduct(int coverageId);

        CoverageProduct RetrieveApplicableCoverageProduct(Coverage coverageEntity);
    }
}
