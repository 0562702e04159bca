using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente les garanties complémentaires offertes sur l'illustration
    /// </summary>
    public class OptionalBenefitsViewModel
    {
        /// <summary>
        /// Garanties complémentaires, dans leur ordre d'affichage
        /// </summary>
        public List<OptionalBenefit> OptionalBenefits { get; set; } = new List<OptionalBenefit>();
    }
}
