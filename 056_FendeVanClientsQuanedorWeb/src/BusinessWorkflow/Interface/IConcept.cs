/*
 * Concept workflow contract. It builds the ConceptViewModel, switched by estCotationSpeciale, and
 * creates a comparison XML from selections, an amount, assured ids, a platform and a policy id,
 * returned as object.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface
{
    public interface IConcept
    {
        Task<ConceptViewModel> ObtenirViewModel(bool estCotationSpeciale);
        Task<object> CreerXmlComparaison(int regroupementSelect, int typeProtectionSelect, decimal montant, IEnumerable<int> listeidassure, string plateforme, int idPolice);
    }
}
