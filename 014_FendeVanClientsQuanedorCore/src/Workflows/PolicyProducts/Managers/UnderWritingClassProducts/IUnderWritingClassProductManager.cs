using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.PolicyProducts.Managers;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.UnderWritingClassProducts
{
    /// <summary>
    /// Interface permettant de récupérer des produits pour les classes d'underwriting.
    /// Base sur la base de données Produit.
    /// </summary>
    public interface IUnderWritingClassProductManager : IBasePolicyProductManager
    {
        /// <summary>
        /// Age and amount are nullable, and a null means that criterion is not supplied. The result
        /// is an IQueryable, so it runs only when it is enumerated.
        /// </summary>
        IQueryable<UnderwritingClassProduct> RetrieveAvailableUnderWritingClassProductForCoverageProduct(int coverageId, int? age, decimal? montant, bool estFumeur, bool estCotationSpeciale);

        /// <summary>
        /// This does the same as the id overload, but works from a coverage object that is already
        /// loaded.
        /// </summary>
        IQueryable<UnderwritingClassProduct> RetrieveAvailableUnderWritingClassProductForCoverageProduct(IPACoverageEx coverage, int? age, decimal? montant, bool estFumeur, bool estCotationSpeciale);
    }
}
