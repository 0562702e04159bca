using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Collections.Generic;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Search screen model. It holds advisor results and the matching illustrations.
    /// </summary>
    public class RechercheRepresentantViewModel
    {
        /// <summary>
        /// Liste des représentants
        /// </summary>
        public List<ResultatRepresentantViewModel> Representants { get; set; }

        /// <summary>
        /// Liste des illustrations 
        /// </summary>
        public List<RechercheIllustrationViewModel> illustrations { get; set; }

        /// <summary>
        /// Illustration ouverte, a serializer pour pour keeper en state
        /// </summary>
        public int? CurrentPolicyId { get; set; }

        /// <summary>
        /// La sort order pour la recherche
        /// </summary>
        public string SortOrder { get; set; }
    }
}
