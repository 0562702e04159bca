using System.Collections.Generic;
using FendeVan.Core.Models.ACORD2;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Queries
{
    /// <summary>
    /// Demande les familles de produits (produits de police) offertes sur une plateforme.
    /// </summary>
    public class FamilleProduitsQuery : IRequest<IEnumerable<PolicyProduct>>
    {
        /// <summary>
        /// Code de la plateforme, le PolicyProductCode de la police (ex. 1037400002).
        /// </summary>
        public string CodePlateforme { get; set; }
    }
}
